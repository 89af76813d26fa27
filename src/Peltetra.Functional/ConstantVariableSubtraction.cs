/*
 * Function subtracting the state's variable at the stored index from a fixed float.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ConstantVariableSubtraction : IFunction
    {
        private readonly float _constantValue;
        private readonly int _variableIndex;

        public ConstantVariableSubtraction(float constantValue, int variableIndex)
        {
            _constantValue = constantValue;
            _variableIndex = variableIndex;
        }

        public float GetResultIn(State state)
        {
            // The constant comes first: constant 5 with variable 2 gives 3, while variable 7 gives
            // -2.
            return _constantValue - state.Variables[_variableIndex];
        }

        public override string ToString()
        {
            // The text reads as the formula, e.g. "5 - v0".
            return _constantValue + " - v" + _variableIndex;
        }
    }
}
