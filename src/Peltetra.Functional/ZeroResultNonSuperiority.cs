/*
 * Condition that holds when another function's result for the passed state is zero or positive. It
 * prints the function's own text in parentheses, like "0 <= (v2 * v5)".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class ZeroResultNonSuperiority : ICondition {

        private readonly IFunction _function;

        public ZeroResultNonSuperiority(IFunction function) {
            _function = function;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // A NaN result fails this check, since every comparison with NaN is false.
            return 0f <= _function.GetResultIn(state);
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "0 <= (" + _function.ToString() + ")";
        }

        #endregion

    }

}
