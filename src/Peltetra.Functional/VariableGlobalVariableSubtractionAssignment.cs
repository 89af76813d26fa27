/*
 * Decreases one state variable in place by one entry of a float array given at construction, and
 * prints the step as "vI -= gvJ". Each ApplyTo subtracts again from whatever earlier steps left:
 * v1 = 10 with gv0 = 3 gives 7, then 4.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by a global variable subtraction from a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableSubtractionAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the index of the subtracting global variable component of the state.
        /// </summary>
        private readonly int _globalVariableIndex;

        /// <summary>
        /// Gets the subtracting global variables vector.
        /// </summary>
        private readonly float[] _globalVariables;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by a global variable subtraction from a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the assigned variable.</param>
        /// <param name="globalVariableIndex">The index of the subtracting global variable component of the state.</param>
        /// <param name="globalVariables">The subtracting global variables vector.</param>
        public VariableGlobalVariableSubtractionAssignment(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // The array reference is stored unchanged, so the amount subtracted follows edits made
            // to that array elsewhere.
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
            // A negative entry increases the variable, so gv0 = -3 turns 10 into 13. Float
            // rounding applies: 1e8 minus 1 stays 1e8, because the spacing between floats there is
            // 8.
            state.Variables[_variableIndex] -= _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The compound operator in the text matches the in-place subtraction done by ApplyTo.
            return "v" + _variableIndex + " -= gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
