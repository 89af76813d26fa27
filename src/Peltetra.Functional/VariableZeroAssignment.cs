/*
 * Effect that sets one state variable, chosen by index, to zero, whatever it held before. It
 * prints as text like "v3 = 0".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableZeroAssignment : IEffect {

        private readonly Int32 _variableIndex;

        public VariableZeroAssignment(Int32 variableIndex) {
            _variableIndex = variableIndex;
        }

        #region IEffect Members

        public void ApplyTo(State state) {
            // Applying this a second time changes nothing further, because the value is already
            // zero.
            state.Variables[_variableIndex] = 0f;
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " = 0";
        }

        #endregion

    }

}
