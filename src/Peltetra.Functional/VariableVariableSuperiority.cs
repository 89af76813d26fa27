/*
 * Condition that holds when the first indexed state variable is strictly greater than the second.
 * It prints as text like "v2 > v5".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableSuperiority : ICondition {

        private readonly Int32 _variableIndex;
        private readonly Int32 _otherVariableIndex;

        public VariableVariableSuperiority(Int32 variableIndex, Int32 otherVariableIndex) {
            _variableIndex = variableIndex;
            _otherVariableIndex = otherVariableIndex;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // The test is strict: v2 = 4 and v5 = 4 give false, while v2 = 5 and v5 = 4 give true.
            // If both indexes are the same, the result is always false.
            return state.Variables[_variableIndex] > state.Variables[_otherVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " > v" + _otherVariableIndex;
        }

        #endregion

    }

}
