/*
 * Condition that holds when one state variable, chosen by index, is strictly positive. It is
 * written with zero on the left and prints like "0 < v3".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class ZeroVariableInferiority : ICondition {
        
        private readonly Int32 _variableIndex;

        public ZeroVariableInferiority(Int32 variableIndex) {
            _variableIndex = variableIndex;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // This is the same test as "v3 > 0": zero fails and 0.5 passes.
            return 0f < state.Variables[_variableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "0 < v" + _variableIndex;
        }

        #endregion

    }

}
