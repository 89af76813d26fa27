/*
 * Function that returns the wrapped function's result in the given state plus 1.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultOneSum : IFunction
    {
        private readonly IFunction _function;

        public ResultOneSum(IFunction function)
        {
            _function = function;
        }

        public float GetResultIn(State state)
        {
            // This is float addition, so for a result of 16777216f adding 1 rounds back to
            // 16777216f, and the increment can vanish at large magnitudes.
            return _function.GetResultIn(state) + 1.0f;
        }

        public override string ToString()
        {
            return '(' + _function.ToString() + ") + 1";
        }
    }
}
