/*
 * Function returning the wrapped function's result minus a constant, e.g. 5 - 1.5 = 3.5; a
 * negative constant therefore increases the result.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultConstantSubtraction : IFunction
    {
        private readonly IFunction _function;
        private readonly float _constantValue;

        public ResultConstantSubtraction(IFunction function, float constantValue)
        {
            _function = function;
            _constantValue = constantValue;
        }

        public float GetResultIn(State state)
        {
            return _function.GetResultIn(state) - _constantValue;
        }

        public override string ToString()
        {
            // The constant prints with the current culture, so "1.5" may appear as "1,5".
            return "(" + _function.ToString() + ") - " + _constantValue;
        }
    }
}
