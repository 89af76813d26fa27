/*
 * Function that returns the state variable at the stored index times a fixed float, leaving the
 * state unchanged.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableConstantMultiplication : IFunction
    {
        private readonly int _variableIndex;
        private readonly float _constantValue;

        public VariableConstantMultiplication(int variableIndex, float constantValue)
        {
            _variableIndex = variableIndex;
            _constantValue = constantValue;
        }

        public float GetResultIn(State state)
        {
            // With the variable at 3 and the constant 1.5 this gives 4.5. Large products overflow
            // to infinity rather than throwing.
            return state.Variables[_variableIndex] * _constantValue;
        }

        public override string ToString()
        {
            return "v" + _variableIndex + " * " + _constantValue;
        }
    }
}
