/*
 * Copies one state variable into another within the same state, and prints the step as "vI = vJ".
 * No array or nested function is involved; both indices refer to the state passed to ApplyTo. For
 * example, with v0 = 1 and v1 = 5, VariableVariableAssignment(0, 1) leaves both at 5.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable assignment by a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the index of the other variable.
        /// </summary>
        private readonly int _otherVariableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable assignment by a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the assigned variable.</param>
        /// <param name="otherVariableIndex">The index of the other assigning variable.</param>
        public VariableVariableAssignment(int variableIndex, int otherVariableIndex)
        {
            _variableIndex = variableIndex;
            // Neither index is checked against the state here, and the two may be equal.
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
            // The copy goes from _otherVariableIndex into _variableIndex, and the source keeps its
            // value. Equal indices leave the state as it was.
            state.Variables[_variableIndex] = state.Variables[_otherVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The target is printed on the left and the source on the right, matching the
            // direction of the copy.
            return "v" + _variableIndex + " = v" + _otherVariableIndex;
        }

        #endregion Methods
    }
}
