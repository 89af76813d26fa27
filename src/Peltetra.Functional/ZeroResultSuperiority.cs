/*
 * Condition that holds when another function's result for the passed state is strictly negative.
 * It prints the function's own text in parentheses, like "0 > (v2 - v5)".
 */
using System;
using Peltetra.Core;

namespace Peltetra.Functional {

    [Serializable]
    [CLSCompliant(true)]
    public sealed class ZeroResultSuperiority : ICondition {

        private readonly IFunction _function;

        public ZeroResultSuperiority(IFunction function) {
            _function = function;
        }

        #region ICondition Members

        public Boolean IsTrueIn(State state) {
            // If that wrapped subtraction sees v2 = 3 and v5 = 4, the result is -1 and the check
            // passes. A result of 0 fails.
            return 0f > _function.GetResultIn(state);
        }

        #endregion
        #region Object Members

        public override String ToString() {
            return "0 > (" + _function.ToString() + ")";
        }

        #endregion

    }

}
