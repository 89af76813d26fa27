/*
 * Operand that refers to a variable and reports either its Id or its Index, depending on the
 * access mode.
 */
using System;

namespace Peltetra.Translation
{
    [Serializable()]
    internal sealed class VariableOperand<T> : Operand
    {
        #region Fields

        private readonly Variable<T> _variable;
        private readonly bool _directAccess;

        #endregion

        #region Constructors

        internal VariableOperand(Variable<T> variable, bool directAccess)
        {
            _variable = variable;
            _directAccess = directAccess;
        }

        #endregion

        #region Internal methods

        internal override Peltetra.Representation.OperandType OperandType
        {
            get { return Representation.OperandType.Variable; }
        }

        internal override int VariableIndex
        {
            // Direct access returns the variable's Id; otherwise it returns the Index given at
            // construction.
            get { return _directAccess? _variable.Id: _variable.Index; }
        }

        internal override bool IsGlobalVariable
        {
            // A variable counts as global exactly when its function info is read-only.
            get { return _variable.FunctionInfo.IsReadOnly; }
        }
        #endregion
    }
}
