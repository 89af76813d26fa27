/*
 * Divides one state variable in place by one entry of a float array given at construction, and
 * prints the step as "vI /= gvJ". VariableGlobalVariableDivision only returns the quotient;
 * ApplyTo here writes it back, so applying it twice divides twice: v2 = 8 with gv0 = 2 becomes 4,
 * then 2.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by a division of a variable by a global variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableDivisionAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the divided variable.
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
        /// Initialize an assignment by a division of a variable by a global variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the divided variable.</param>
        /// <param name="globalVariableIndex">The index of the used divisor global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableDivisionAssignment(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // Kept by reference: the divisor used is the array's content at each ApplyTo call, not
            // its content at this point.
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
            // A zero divisor sets the variable to positive or negative infinity, or to NaN when
            // the variable was 0 as well, with no exception, and any later step then works on that
            // value.
            state.Variables[_variableIndex] /= _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The compound operator in the text matches the in-place division performed by
            // ApplyTo.
            return "v" + _variableIndex + " /= gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
