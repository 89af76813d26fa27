/*
 * Effect that multiplies one state variable in place by another, both chosen by index. It prints
 * as text like "v2 *= v5".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableMultiplicationAssignment : IEffect {

        private readonly Int32 _variableIndex;
        private readonly Int32 _otherVariableIndex;

        public VariableVariableMultiplicationAssignment(Int32 variableIndex, Int32 otherVariableIndex) {
            _variableIndex = variableIndex;
            _otherVariableIndex = otherVariableIndex;
        }

        #region IEffect Members

        public void ApplyTo(State state) {
            // Only the first indexed variable changes: v2 = 3 and v5 = 4 leave v2 = 12 and v5 = 4.
            // Equal indexes square the variable, and each further application multiplies again.
            state.Variables[_variableIndex] *= state.Variables[_otherVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " *= v" + _otherVariableIndex;
        }

        #endregion

    }

}
