/*
 * Condition that holds when another function's result for the passed state is zero or negative. It
 * prints the function's own text in parentheses, like "0 >= (v2 + v5)".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class ZeroResultNonInferiority : ICondition {

        private readonly IFunction _function;

        public ZeroResultNonInferiority(IFunction function) {
            _function = function;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // If that wrapped sum sees v2 = 3 and v5 = -3, the result is 0 and the check passes.
            return 0f >= _function.GetResultIn(state);
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "0 >= (" + _function.ToString() + ")";
        }

        #endregion

    }

}
