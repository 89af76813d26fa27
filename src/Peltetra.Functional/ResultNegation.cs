/*
 * Function returning the arithmetic negation of the wrapped function's result, e.g. 2 becomes -2
 * and 0 becomes -0, which still compares equal to 0.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultNegation : IFunction
    {
        private readonly IFunction _function;

        public ResultNegation(IFunction function)
        {
            _function = function;
        }

        public float GetResultIn(State state)
        {
            return -_function.GetResultIn(state);
        }

        public override string ToString()
        {
            return "-(" + _function.ToString() + ")";
        }
    }
}
