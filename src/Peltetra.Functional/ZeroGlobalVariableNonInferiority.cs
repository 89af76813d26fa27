/*
 * Condition that holds when an entry of a shared array of global values is zero or negative. The
 * passed state plays no part, and the condition prints as text like "0 >= gv3".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class ZeroGlobalVariableNonInferiority : ICondition {

        private readonly Int32 _globalVariableIndex;
        /// <summary>
        /// The array is held by reference, so changes made to it after construction are seen by
        /// later checks.
        /// </summary>
        private readonly Single[] _globalVariables;

        public ZeroGlobalVariableNonInferiority(Int32 globalVariableIndex, Single[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // Zero passes and 0.5 fails. A NaN entry fails too, since every comparison with NaN is
            // false.
            return 0f >= _globalVariables[_globalVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "0 >= gv" + _globalVariableIndex;
        }

        #endregion

    }

}
