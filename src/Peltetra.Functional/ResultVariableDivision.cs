/*
 * Function that divides the wrapped function's result by the state variable at the stored index,
 * reading that variable again on each call.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultVariableDivision : IFunction
    {
        private readonly IFunction _function;
        private readonly int _variableIndex;

        public ResultVariableDivision(IFunction function, int variableIndex)
        {
            _function = function;
            _variableIndex = variableIndex;
        }

        public float GetResultIn(State state)
        {
            // A variable holding zero gives infinity, or NaN when the function result is also
            // zero, instead of an exception.
            return _function.GetResultIn(state) / state.Variables[_variableIndex];
        }

        public override string ToString()
        {
            return '(' + _function.ToString() + ") / v" + _variableIndex;
        }
    }
}
