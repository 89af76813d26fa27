/*
 * Divides one state variable in place by another variable of the same state, and prints the step
 * as "vI /= vJ". Each ApplyTo divides the current value again: with v0 = 9 and v1 = 3, v0 becomes
 * 3, then 1.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by a division of a variable by a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableDivisionAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the divided variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the index of the divisor.
        /// </summary>
        private readonly int _otherVariableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by a division of a variable by a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the divided variable.</param>
        /// <param name="otherVariableIndex">The index of the divisor variable.</param>
        public VariableVariableDivisionAssignment(int variableIndex, int otherVariableIndex)
        {
            _variableIndex = variableIndex;
            // The indices are not checked and may be equal.
            _otherVariableIndex = otherVariableIndex;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Apply the current effect, to a specified state.
        /// </summary>
        /// <param name="state">The state to be changed.</param>
        public void ApplyTo(Core.State state)
        {
            // The divisor is read before the store. With equal indices, the variable becomes 1, or
            // NaN if it held 0 or infinity. A zero divisor gives infinity or NaN, with no
            // exception.
            state.Variables[_variableIndex] /= state.Variables[_otherVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The compound operator in the text matches the in-place division done by ApplyTo.
            return "v" + _variableIndex + " /= v" + _otherVariableIndex;
        }

        #endregion Methods
    }
}
