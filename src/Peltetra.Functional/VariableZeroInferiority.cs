/*
 * Condition that holds when one state variable, chosen by index, is strictly negative. It prints
 * as text like "v3 < 0".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableZeroInferiority : ICondition {

        private readonly Int32 _variableIndex;

        public VariableZeroInferiority(Int32 variableIndex) {
            _variableIndex = variableIndex;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // Zero itself fails and -0.5 passes, the same outcome as the "0 > v" form written the
            // other way round.
            return state.Variables[_variableIndex] < 0f;
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " < 0";
        }

        #endregion

    }

}
