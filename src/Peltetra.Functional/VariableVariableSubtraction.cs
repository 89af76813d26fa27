/*
 * Function giving the first indexed state variable minus the second, without changing the state.
 * It prints as text like "v2 - v5".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableSubtraction : IFunction {

        private readonly Int32 _variableIndex;
        private readonly Int32 _otherVariableIndex;

        public VariableVariableSubtraction(Int32 variableIndex, Int32 otherVariableIndex) {
            _variableIndex = variableIndex;
            _otherVariableIndex = otherVariableIndex;
        }

        #region IFunction Members

        public Single GetResultIn(State state) {
            // Order matters: v2 = 3 and v5 = 4 give -1, and swapping the indexes gives 1. Equal
            // indexes give zero for finite values.
            return state.Variables[_variableIndex] - state.Variables[_otherVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " - v" + _otherVariableIndex;
        }

        #endregion

    }

}
