/*
 * Condition true when the state's variable at the stored index is at most 1 (1 >= v), so a value
 * of exactly 1 passes; the constructor stores the index without validating it.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class OneVariableNonInferiority : ICondition
    {
        private readonly int _variableIndex;

        public OneVariableNonInferiority(int variableIndex)
        {
            _variableIndex = variableIndex;
        }

        public bool IsTrueIn(State state)
        {
            return 1f >= state.Variables[_variableIndex];
        }

        public override string ToString()
        {
            return "1 >= v" + _variableIndex;
        }
    }
}
