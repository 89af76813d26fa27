/*
 * Condition that holds when one state variable, chosen by index, is exactly zero. It prints as
 * text like "v3 == 0".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableZeroEquality : ICondition {

        private readonly Int32 _variableIndex;

        public VariableZeroEquality(Int32 variableIndex) {
            _variableIndex = variableIndex;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // There is no tolerance, so a small leftover value such as 0.0001 fails this check.
            return state.Variables[_variableIndex] == 0f;
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " == 0";
        }

        #endregion

    }

}
