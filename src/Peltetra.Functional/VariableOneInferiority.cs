/*
 * Tests whether one state variable is strictly below 1, and prints itself as "vI < 1". Only the
 * variable index is stored, and the state is read but never written.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and one inferiority of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneInferiority : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the left variable to be compared.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable and one inferiority of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the left variable to be compared.</param>
        public VariableOneInferiority(int variableIndex)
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
            // The values 0.99999994f, 0 and negative infinity pass, while 1 itself and NaN do not.
            // A NaN variable therefore fails both this test and the >= 1 test of
            // VariableOneNonInferiority.
            return state.Variables[_variableIndex] < 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The constant appears literally in the text, since no field holds it.
            return "v" + _variableIndex + " < 1";
        }

        #endregion Methods
    }
}
