/*
 * Condition that holds when the first indexed state variable is greater than or equal to the
 * second. It prints as text like "v2 >= v5".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableNonInferiority : ICondition {

        private readonly Int32 _variableIndex;
        private readonly Int32 _otherVariableIndex;

        public VariableVariableNonInferiority(Int32 variableIndex, Int32 otherVariableIndex) {
            _variableIndex = variableIndex;
            _otherVariableIndex = otherVariableIndex;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // Ties count as true: v2 = 4 and v5 = 4 pass, while v2 = 3 and v5 = 4 fail. Values
            // come from the state passed on each call.
            return state.Variables[_variableIndex] >= state.Variables[_otherVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " >= v" + _otherVariableIndex;
        }

        #endregion

    }

}
