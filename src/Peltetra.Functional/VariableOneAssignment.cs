/*
 * Sets one state variable to the constant 1, and prints the step as "vI = 1". Only the index is
 * stored, so the result does not depend on what the variable held before, and applying the effect
 * twice still leaves 1.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable assignment by one of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable assignment by one to a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the assigned variable.</param>
        public VariableOneAssignment(int variableIndex)
        {
            _variableIndex = variableIndex;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Apply the current effect, to a specified state.
        /// </summary>
        /// <param name="state">The state to be changed.</param>
        public void ApplyTo(Core.State state)
        {
            // The old value is discarded, NaN or infinity included. An out-of-range index fails
            // here, because the constructor does not check it.
            state.Variables[_variableIndex] = 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            return "v" + _variableIndex + " = 1";
        }

        #endregion Methods
    }
}
