/*
 * Condition that holds when the state variable at the stored index is strictly below a fixed
 * float.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableConstantInferiority : ICondition
    {
        private readonly int _variableIndex;
        private readonly float _constantValue;

        public VariableConstantInferiority(int variableIndex, float constantValue)
        {
            _variableIndex = variableIndex;
            _constantValue = constantValue;
        }

        public bool IsTrueIn(State state)
        {
            return state.Variables[_variableIndex] < _constantValue;
        }

        public override string ToString()
        {
            // The constant is formatted with the current culture, so 0.5 prints as v1 < 0,5 under
            // a comma-decimal locale.
            return "v" + _variableIndex + " < " + _constantValue;
        }
    }
}
