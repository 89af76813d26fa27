/*
 * Condition that holds when the first wrapped function's result is strictly below the second's in
 * the same state.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultResultInferiority : ICondition
    {
        private readonly IFunction _function;
        private readonly IFunction _otherFunction;

        public ResultResultInferiority(IFunction function, IFunction otherFunction)
        {
            _function = function;
            _otherFunction = otherFunction;
        }

        public bool IsTrueIn(State state)
        {
            // The first function is evaluated before the second, and if either result is NaN the
            // comparison is false.
            return _function.GetResultIn(state) < _otherFunction.GetResultIn(state);
        }

        public override string ToString()
        {
            return '(' + _function.ToString() + ") < (" + _otherFunction.ToString() + ')';
        }
    }
}
