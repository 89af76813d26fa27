/*
 * Tests whether one state variable is strictly above 1, and prints itself as "vI > 1". Only the
 * index is stored, and the state is read without being changed.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and one superiority of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneSuperiority : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the superior variable to be compared.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable and one superiority of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the superior variable to be compared.</param>
        public VariableOneSuperiority(int variableIndex)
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
            // The value 1 itself fails, while 1.0000001f and positive infinity pass. NaN gives
            // false, so this test and VariableOneNonSuperiority's <= 1 test both fail for a NaN
            // variable.
            return state.Variables[_variableIndex] > 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The constant appears literally in the text, since no field holds it.
            return "v" + _variableIndex + " > 1";
        }

        #endregion Methods
    }
}
