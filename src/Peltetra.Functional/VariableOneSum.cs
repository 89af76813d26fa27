/*
 * Computes one state variable plus 1 without changing the state, and renders it as "vI + 1". As a
 * Core.IFunction it can be nested: VariableResultAssignment(0, new VariableOneSum(0)) prints "v0 =
 * (v0 + 1)".
 */
using Peltetra.Core;
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and a one addition of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneSum : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the augend variable.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable and a one addition of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the augend variable.</param>
        public VariableOneSum(int variableIndex)
        {
            _variableIndex = variableIndex;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Gets the calculated real value of the current object supposing it is a function applied to a specified state.
        /// </summary>
        /// <param name="state">The state where the function is to be applied to.</param>
        /// <returns>The calculated real value.</returns>
        public float GetResultIn(State state)
        {
            // For example, 2 gives 3 and -0.5 gives 0.5. At 16777216, which is 2 to the 24th, the
            // float spacing becomes 2, so adding 1 there rounds back to the same value.
            return state.Variables[_variableIndex] + 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            return "v" + _variableIndex + " + 1";
        }

        #endregion Methods
    }
}
