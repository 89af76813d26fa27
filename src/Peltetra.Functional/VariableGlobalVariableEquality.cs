/*
 * Tests whether one state variable equals one entry of a float array given at construction,
 * returning a bool from IsTrueIn and printing itself as "vI == gvJ". Nothing in the state or the
 * array is changed. Each call reads both values anew, so the answer follows later edits to either
 * of them.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and global variable equality of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableEquality : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the left variable to be compared.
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
        /// Initialize a variable and global variable equality of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the left variable to be compared.</param>
        /// <param name="globalVariableIndex">The index of the used right global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableEquality(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // The indices are not checked against any length here; a bad one throws only when
            // IsTrueIn runs.
            _globalVariables = globalVariables;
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
            // Exact float equality with no tolerance: 1f against 0.99999994f gives false, and a
            // NaN on either side gives false, even when both sides hold NaN.
            return state.Variables[_variableIndex] == _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // Only indices are printed, so the text does not show the values being compared.
            return "v" + _variableIndex + " == gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
