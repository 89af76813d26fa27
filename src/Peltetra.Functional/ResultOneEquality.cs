/*
 * Condition true only when the wrapped function's result is exactly 1, with no tolerance, so a
 * rounded 0.99999994 fails; ToString prints the inner expression followed by "== 1".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultOneEquality : ICondition
    {
        private readonly IFunction _function;

        public ResultOneEquality(IFunction function)
        {
            _function = function;
        }

        public bool IsTrueIn(State state)
        {
            return _function.GetResultIn(state) == 1f;
        }

        public override string ToString()
        {
            return "(" + _function.ToString() + ") == 1";
        }
    }
}
