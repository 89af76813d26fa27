/*
 * Scales one state variable in place by one entry of a float array given at construction, and
 * prints the step as "vI *= gvJ". Each ApplyTo multiplies the current value again, so the effects
 * compound: v0 = 3 with gv1 = 2 becomes 6, then 12 on a second call.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by a multiplication of a variable by a global variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableMultiplicationAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the multiplied variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the index of the used global variable component of the state.
        /// </summary>
        private readonly int _globalVariableIndex;

        /// <summary>
        /// Gets the used global variables.
        /// </summary>
        private readonly float[] _globalVariables;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by a multiplication of a variable by a global variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the multiplied variable.</param>
        /// <param name="globalVariableIndex">The index of the used multiplying global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableMultiplicationAssignment(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // Stores the array reference, so edits made to that array elsewhere change what later
            // calls multiply by.
            _globalVariables = globalVariables;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Apply the current effect, to a specified state.
        /// </summary>
        /// <param name="state">The state to be changed.</param>
        public void ApplyTo(Core.State state)
        {
            // A product past the float range becomes infinity, and a factor of 0 clears the
            // variable to 0, or to NaN if it held infinity, in both cases without an exception.
            state.Variables[_variableIndex] *= _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            return "v" + _variableIndex + " *= gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
