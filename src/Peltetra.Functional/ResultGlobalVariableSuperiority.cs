/*
 * Condition true when the wrapped function's result is strictly above the global variable at the
 * stored index, e.g. 4 > 3 holds but 3 > 3 fails; NaN makes it false.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional
{
    [Serializable]
    [CLSCompliant(true)]
    public sealed class ResultGlobalVariableSuperiority : ICondition
    {
        private readonly IFunction _function;
        private readonly int _globalVariableIndex;
        /// <summary>
        /// Same array object the caller passed in, so the threshold follows later writes to that
        /// entry; a bad index throws only when IsTrueIn runs.
        /// </summary>
        private readonly float[] _globalVariables;

        public ResultGlobalVariableSuperiority(IFunction function, int globalVariableIndex, float[] globalVariables)
        {
            _function = function;
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        public bool IsTrueIn(State state)
        {
            return _function.GetResultIn(state) > _globalVariables[_globalVariableIndex];
        }

        public override string ToString()
        {
            return "(" + _function.ToString() + ") > gv" + _globalVariableIndex;
        }
    }
}
