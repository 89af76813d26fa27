/*
 * Function adding the global variable at the stored index to the wrapped function's result, e.g. 2
 * plus an entry of 0.5 gives 2.5; the entry is read on every call.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultGlobalVariableSum : IFunction
    {
        private readonly IFunction _function;
        private readonly int _globalVariableIndex;
        /// <summary>
        /// Shared with the caller by reference, so rewriting the entry changes subsequent sums; the
        /// index is validated only by the array access during evaluation.
        /// </summary>
        private readonly float[] _globalVariables;

        public ResultGlobalVariableSum(IFunction function, int globalVariableIndex, float[] globalVariables)
        {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        public float GetResultIn(State state)
        {
            return _function.GetResultIn(state) + _globalVariables[_globalVariableIndex];
        }

        public override string ToString()
        {
            return "(" + _function.ToString() + ") + gv" + _globalVariableIndex;
        }
    }
}
