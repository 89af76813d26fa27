/*
 * Condition that holds when the wrapped function's result exactly equals the state variable at the
 * stored index.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultVariableEquality : ICondition
    {
        private readonly IFunction _function;
        private readonly int _variableIndex;

        public ResultVariableEquality(IFunction function, int variableIndex)
        {
            _function = function;
            _variableIndex = variableIndex;
        }

        public bool IsTrueIn(State state)
        {
            // The function is evaluated before the variable is read. Because float equality is
            // exact, near-equal values fail and NaN never matches.
            return _function.GetResultIn(state) == state.Variables[_variableIndex];
        }

        public override string ToString()
        {
            return '(' + _function.ToString() + ") == v" + _variableIndex;
        }
    }
}
