/*
 * Condition true whenever the wrapped function's result differs from the constant by any amount,
 * however small; a NaN result is unequal to everything, so it makes this true.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultConstantInequality : ICondition
    {
        private readonly IFunction _function;
        private readonly float _constantValue;

        public ResultConstantInequality(IFunction function, float constantValue)
        {
            _function = function;
            _constantValue = constantValue;
        }

        public bool IsTrueIn(State state)
        {
            return _function.GetResultIn(state) != _constantValue;
        }

        public override string ToString()
        {
            // Converting the float constant uses the current culture, so separators may vary.
            return "(" + _function.ToString() + ") != " + _constantValue;
        }
    }
}
