/*
 * Function returning 1 minus the wrapped function's result for the given state, e.g. an inner
 * result of 0.25 gives 0.75; ToString puts the inner expression in parentheses.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class OneResultSubtraction : IFunction
    {
        private readonly IFunction _function;

        public OneResultSubtraction(IFunction function)
        {
            _function = function;
        }

        public float GetResultIn(State state)
        {
            return 1f - _function.GetResultIn(state);
        }

        public override string ToString()
        {
            return "1 - (" + _function.ToString() + ")";
        }
    }
}
