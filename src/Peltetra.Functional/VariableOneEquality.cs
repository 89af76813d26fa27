/*
 * Tests whether one state variable equals exactly 1, and prints itself as "vI == 1". Only the
 * variable index is kept; the constant is fixed in the code, so no array or nested function is
 * involved.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and one equality of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneEquality : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the left variable to be compared.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable and one equality of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the left variable to be compared.</param>
        public VariableOneEquality(int variableIndex)
        {
            _variableIndex = variableIndex;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Gets the value of the current object supposing it is a condition applied to a specified state.
        /// </summary>
        /// <param name="state">The state where the condition is to be applied to.</param>
        /// <returns>"true" if the condition is true else "false".</returns>
        public bool IsTrueIn(Core.State state)
        {
            // Exact float comparison: 1f gives true, while 0.99999994f, the nearest float below 1,
            // gives false, and so does NaN. A value produced by arithmetic that only comes close
            // to 1 does not pass.
            return state.Variables[_variableIndex] == 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            return "v" + _variableIndex + " == 1";
        }

        #endregion Methods
    }
}
