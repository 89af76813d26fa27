/*
 * Function giving the sum of two state variables chosen by index, without changing the state. It
 * prints as text like "v2 + v5".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableSum : IFunction {

        private readonly Int32 _variableIndex;
        private readonly Int32 _otherVariableIndex;

        public VariableVariableSum(Int32 variableIndex, Int32 otherVariableIndex) {
            _variableIndex = variableIndex;
            _otherVariableIndex = otherVariableIndex;
        }

        #region IFunction Members

        public Single GetResultIn(State state) {
            // Values are read from the passed state on each call: v2 = 3 and v5 = 4 give 7. Equal
            // indexes double that variable.
            return state.Variables[_variableIndex] + state.Variables[_otherVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " + v" + _otherVariableIndex;
        }

        #endregion

    }

}
