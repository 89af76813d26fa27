/*
 * Effect that adds one state variable to another in place, both chosen by index. It prints as text
 * like "v2 += v5".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableSumAssignment : IEffect {

        private readonly Int32 _variableIndex;
        private readonly Int32 _otherVariableIndex;

        public VariableVariableSumAssignment(Int32 variableIndex, Int32 otherVariableIndex) {
            _variableIndex = variableIndex;
            _otherVariableIndex = otherVariableIndex;
        }

        #region IEffect Members

        public void ApplyTo(State state) {
            // Only the first indexed variable changes: v2 = 3 and v5 = 4 leave v2 = 7. Equal
            // indexes double it, and each further application keeps adding.
            state.Variables[_variableIndex] += state.Variables[_otherVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " += v" + _otherVariableIndex;
        }

        #endregion

    }

}
