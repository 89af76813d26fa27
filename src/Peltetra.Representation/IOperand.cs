/*
 * Models an operand node that is a variable id, a float constant or a nested operation, as Type
 * selects.
 */
using System;

namespace Peltetra.Representation
{

    [Serializable]
    [CLSCompliant(true)]
    public enum OperandType
    {
        Variable,
        Constant,
        Operation
    };

    [CLSCompliant(true)]
    public interface IOperand<T>
    {
        OperandType Type { get; }
        T VariableId { get; }
        float ConstantValue { get; }
        IOperation<T> Operation { get; }
    }

}
