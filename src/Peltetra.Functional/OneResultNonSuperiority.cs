/*
 * Condition true when the wrapped function's result is at least 1 (1 <= f), so exactly 1 passes
 * while 0.99 fails; NaN results fail, and ToString prints the same test.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class OneResultNonSuperiority : ICondition
    {
        private readonly IFunction _function;

        public OneResultNonSuperiority(IFunction function)
        {
            _function = function;
        }

        public bool IsTrueIn(State state)
        {
            return 1f <= _function.GetResultIn(state);
        }

        public override string ToString()
        {
            return "1 <= (" + _function.ToString() + ")";
        }
    }
}
