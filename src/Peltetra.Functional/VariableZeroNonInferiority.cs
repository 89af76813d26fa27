/*
 * Condition that holds when one state variable, chosen by index, is zero or positive. It prints as
 * text like "v3 >= 0".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableZeroNonInferiority : ICondition {

        private readonly Int32 _variableIndex;

        public VariableZeroNonInferiority(Int32 variableIndex) {
            _variableIndex = variableIndex;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // Zero passes and -0.5 fails. The value is read from the state passed on each call.
            return state.Variables[_variableIndex] >= 0f;
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " >= 0";
        }

        #endregion

    }

}
