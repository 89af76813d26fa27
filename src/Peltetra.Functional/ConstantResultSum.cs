/*
 * Function adding a fixed float to a nested function's result computed in the same state.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ConstantResultSum : IFunction
    {
        private readonly float _constantValue;
        private readonly IFunction _function;

        public ConstantResultSum(float constantValue, IFunction function)
        {
            _constantValue = constantValue;
            _function = function;
        }

        public float GetResultIn(State state)
        {
            // Constant 0.5 with result 2 returns 2.5; any exception from the nested function
            // passes straight through.
            return _constantValue + _function.GetResultIn(state);
        }

        public override string ToString()
        {
            return _constantValue + " + (" + _function.ToString() + ")";
        }
    }
}
