/*
 * Condition that holds when the wrapped function's result in the given state is zero or negative.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultZeroNonSuperiority : ICondition
    {
        private readonly IFunction _function;

        public ResultZeroNonSuperiority(IFunction function)
        {
            _function = function;
        }

        public bool IsTrueIn(State state)
        {
            // Both 0.0f and -0.0f pass, and NaN fails, as it does in every ordered float
            // comparison.
            return _function.GetResultIn(state) <= 0.0f;
        }

        public override string ToString()
        {
            return '(' + _function.ToString() + ") <= 0";
        }
    }
}
