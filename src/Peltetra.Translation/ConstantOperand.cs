/*
 * An operand that stands for a fixed float, reporting itself as a constant and giving that number
 * through ConstantValue.
 */
using System;
using Peltetra.Core;
using Peltetra.Representation;

namespace Peltetra.Translation
{
    [Serializable]
    internal sealed class ConstantOperand : Operand
    {
        internal ConstantOperand(float value)
        {
            _value = value;
        }

        private readonly float _value;

        internal override OperandType OperandType
        {
            get { return OperandType.Constant; }
        }

        /// <summary>
        /// Overrides the base default of 0, so the stored number is what callers read.
        /// </summary>
        internal override float ConstantValue
        {
            get
            {
                return _value;
            }
        }
    }
}
