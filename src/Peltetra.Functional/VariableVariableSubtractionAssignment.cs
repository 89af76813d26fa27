/*
 * Effect that subtracts one state variable from another in place, both chosen by index. It prints
 * as text like "v2 -= v5".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableSubtractionAssignment : IEffect {

        private readonly Int32 _variableIndex;
        private readonly Int32 _otherVariableIndex;

        public VariableVariableSubtractionAssignment(Int32 variableIndex, Int32 otherVariableIndex) {
            _variableIndex = variableIndex;
            _otherVariableIndex = otherVariableIndex;
        }

        #region IEffect Members

        public void ApplyTo(State state) {
            // Only the first indexed variable changes: v2 = 10 and v5 = 4 leave v2 = 6. Equal
            // indexes set a finite value to zero, and each further application subtracts again.
            state.Variables[_variableIndex] -= state.Variables[_otherVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " -= v" + _otherVariableIndex;
        }

        #endregion

    }

}
