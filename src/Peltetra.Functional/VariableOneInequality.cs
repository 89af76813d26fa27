/*
 * Tests whether one state variable differs from 1, and prints itself as "vI != 1". On the same
 * variable it returns the exact negation of VariableOneEquality's test. Only the index is stored.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and one inequality of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneInequality : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the left variable to be compared.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable and one inequality of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the left variable to be compared.</param>
        public VariableOneInequality(int variableIndex)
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
            // This is true for NaN, for both infinities and for values one rounding step away,
            // such as 0.99999994f. It is false only when the variable is exactly 1f.
            return state.Variables[_variableIndex] != 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The constant is written into the text, since no field holds it.
            return "v" + _variableIndex + " != 1";
        }

        #endregion Methods
    }
}
