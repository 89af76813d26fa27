/*
 * Decrements one state variable in place by 1, and prints the step as "vI -= 1". Each ApplyTo
 * subtracts again, so 3 becomes 2, then 1, then 0, then -1, with no lower bound.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by a one subtraction from a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneSubtractionAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by one subtraction from a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the subtracted variable.</param>
        public VariableOneSubtractionAssignment(int variableIndex)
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
            // Once the magnitude reaches 1e8 the spacing between floats is 8, so subtracting 1
            // leaves the value unchanged.
            state.Variables[_variableIndex] -= 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            return "v" + _variableIndex + " -= 1";
        }

        #endregion Methods
    }
}
