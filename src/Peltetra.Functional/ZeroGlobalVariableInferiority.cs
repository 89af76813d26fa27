/*
 * Condition that holds when an entry of a shared array of global values is strictly positive. The
 * passed state plays no part, and the condition prints as text like "0 < gv3".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class ZeroGlobalVariableInferiority : ICondition {

        private readonly Int32 _globalVariableIndex;
        /// <summary>
        /// The array reference is kept, not copied, so writes made to that array after construction
        /// are seen by later checks.
        /// </summary>
        private readonly Single[] _globalVariables;

        public ZeroGlobalVariableInferiority(Int32 globalVariableIndex, Single[] globalVariables) {
            _globalVariableIndex = globalVariableIndex;
            _globalVariables = globalVariables;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // The entry is read at call time, so a null array or an index outside it fails here,
            // not in the constructor.
            return 0f < _globalVariables[_globalVariableIndex];
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "0 < gv" + _globalVariableIndex;
        }

        #endregion

    }

}
