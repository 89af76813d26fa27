/*
 * Condition true when a fixed float is strictly less than a nested function's result computed in
 * the given state.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ConstantResultInferiority : ICondition
    {
        private readonly float _constantValue;
        private readonly IFunction _function;

        public ConstantResultInferiority(float constantValue, IFunction function)
        {
            _constantValue = constantValue;
            _function = function;
        }

        public bool IsTrueIn(State state)
        {
            // Constant 0 with result 0 gives false, and a NaN result also gives false.
            return _constantValue < _function.GetResultIn(state);
        }

        public override string ToString()
        {
            return _constantValue + " < (" + _function.ToString() + ")";
        }
    }
}
