/*
 * Condition that holds when two state variables, chosen by index when built, hold exactly equal
 * values. It prints itself as text like "v2 == v5".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableEquality : ICondition {

        private readonly Int32 _variableIndex;
        private readonly Int32 _otherVariableIndex;

        public VariableVariableEquality(Int32 variableIndex, Int32 otherVariableIndex) {
            _variableIndex = variableIndex;
            _otherVariableIndex = otherVariableIndex;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // Both values are read from the state passed on each call, so one instance serves any
            // state. The comparison is exact, with no tolerance.
            return state.Variables[_variableIndex] == state.Variables[_otherVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " == v" + _otherVariableIndex;
        }

        #endregion

    }

}
