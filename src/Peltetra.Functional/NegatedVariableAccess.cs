/*
 * Function returning the negation of the state's variable at the stored index.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class NegatedVariableAccess : IFunction
    {
        private readonly int _variableIndex;

        public NegatedVariableAccess(int variableIndex)
        {
            _variableIndex = variableIndex;
        }

        public float GetResultIn(State state)
        {
            // Negating 0 yields -0, which compares equal to 0; NaN stays NaN.
            return -state.Variables[_variableIndex];
        }

        public override string ToString()
        {
            return "-v" + _variableIndex;
        }
    }
}
