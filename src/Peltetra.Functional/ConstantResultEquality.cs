/*
 * Condition true when a nested function's result in the given state exactly equals a fixed float.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ConstantResultEquality : ICondition
    {
        private readonly float _constantValue;
        private readonly IFunction _function;

        public ConstantResultEquality(float constantValue, IFunction function)
        {
            _constantValue = constantValue;
            _function = function;
        }

        public bool IsTrueIn(State state)
        {
            // No tolerance is applied, so results that differ only in the last bit fail; a NaN
            // result never matches.
            return _constantValue == _function.GetResultIn(state);
        }

        public override string ToString()
        {
            return _constantValue + " == (" + _function.ToString() + ")";
        }
    }
}
