/*
 * Condition that holds when one state variable, chosen by index, is anything other than zero. It
 * prints as text like "v3 != 0".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableZeroInequality : ICondition {

        private readonly Int32 _variableIndex;

        public VariableZeroInequality(Int32 variableIndex) {
            _variableIndex = variableIndex;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // The check is exact: 0.0001 and -0.0001 both pass, and only a value that compares
            // equal to zero fails.
            return state.Variables[_variableIndex] != 0f;
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "v" + _variableIndex + " != 0";
        }

        #endregion

    }

}
