/*
 * Function that returns the product of two wrapped functions' results, both evaluated in the given
 * state on each call.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultResultMultiplication : IFunction
    {
        private readonly IFunction _function;
        private readonly IFunction _otherFunction;

        public ResultResultMultiplication(IFunction function, IFunction otherFunction)
        {
            _function = function;
            _otherFunction = otherFunction;
        }

        public float GetResultIn(State state)
        {
            // An overflowing product gives infinity rather than an exception: 1e20f * 1e20f is
            // positive infinity, and 0 times infinity is NaN.
            return _function.GetResultIn(state) * _otherFunction.GetResultIn(state);
        }

        public override string ToString()
        {
            return '(' + _function.ToString() + ") * (" + _otherFunction.ToString() + ')';
        }
    }
}
