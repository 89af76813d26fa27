/*
 * Effect that divides the state variable at the stored index by a fixed float, writing the
 * quotient back into the given state.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableConstantDivisionAssignment : IEffect
    {
        private readonly int _variableIndex;
        private readonly float _constantValue;

        public VariableConstantDivisionAssignment(int variableIndex, float constantValue)
        {
            _variableIndex = variableIndex;
            _constantValue = constantValue;
        }

        public void ApplyTo(State state)
        {
            // Each application divides again: with the constant 2, a variable at 8 becomes 4, then
            // 2 on a second call.
            state.Variables[_variableIndex] /= _constantValue;
        }

        public override string ToString()
        {
            return "v" + _variableIndex + " /= " + _constantValue;
        }
    }
}
