/*
 * Condition that holds when the wrapped function's result in the given state is strictly positive.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultZeroSuperiority : ICondition
    {
        private readonly IFunction _function;

        public ResultZeroSuperiority(IFunction function)
        {
            _function = function;
        }

        public bool IsTrueIn(State state)
        {
            // Zero of either sign, and NaN, make this false, while the smallest positive float
            // passes.
            return _function.GetResultIn(state) > 0.0f;
        }

        public override string ToString()
        {
            return '(' + _function.ToString() + ") > 0";
        }
    }
}
