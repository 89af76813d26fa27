/*
 * Tests whether one state variable is less than or equal to one entry of a float array given at
 * construction, and prints itself as "vI <= gvJ". Both values are read on each IsTrueIn call, and
 * neither the state nor the array is changed.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and another variable non superiority of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableNonSuperiority : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the non superior variable to be compared.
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
        /// Initialize a variable and another variable non superiority of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the non superior variable to be compared.</param>
        /// <param name="globalVariableIndex">The index of the used inferior global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableNonSuperiority(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // Keeps the caller's array itself rather than a copy, so the bound may move between
            // calls without this object changing.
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
            // Equal values pass: 3 against 3 gives true, and 3.5 against 3 gives false. A NaN on
            // either side gives false, so this test is not always the opposite of the > test in
            // VariableGlobalVariableSuperiority.
            return state.Variables[_variableIndex] <= _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The printed text mirrors the operator in IsTrueIn, with the state variable on the
            // left and the array entry on the right.
            return "v" + _variableIndex + " <= gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
