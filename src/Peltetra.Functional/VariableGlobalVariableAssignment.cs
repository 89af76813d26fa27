/*
 * Overwrites one entry of a state's variables with one entry of a float array given at
 * construction, and prints the step as text such as "v3 = gv2". The constructor only keeps the two
 * indices and the array reference. ApplyTo reads them on every call, so the value copied is
 * whatever the array holds at that moment, not what it held when the object was built.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable assignment corresponding to a global variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the assigned variable.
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
        /// Initialize a variable assignment corresponding to a global variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the assigned variable.</param>
        /// <param name="globalVariableIndex">The index of the used global variable component of the transition.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableAssignment(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // The array reference is stored as is, not copied, so writes that other code makes to
            // that same array later are seen by every ApplyTo on this object.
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
            // Neither index is checked in the constructor, so an out-of-range global index first
            // shows up here, as an IndexOutOfRangeException raised by the float array.
            state.Variables[_variableIndex] = _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The text holds indices, not values, so two objects built on different arrays but
            // with the same indices print identically.
            return "v" + _variableIndex + " = gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
