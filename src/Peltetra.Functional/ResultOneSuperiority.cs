/*
 * Condition that holds when the wrapped function's result in the given state is strictly greater
 * than 1.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultOneSuperiority : ICondition
    {
        private readonly IFunction _function;

        public ResultOneSuperiority(IFunction function)
        {
            _function = function;
        }

        public bool IsTrueIn(State state)
        {
            // A result of exactly 1.0f, or NaN, makes this false.
            return _function.GetResultIn(state) > 1.0f;
        }

        public override string ToString()
        {
            return '(' + _function.ToString() + ") > 1";
        }
    }
}
