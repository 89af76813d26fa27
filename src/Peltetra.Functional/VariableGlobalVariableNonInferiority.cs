/*
 * Tests whether one state variable is greater than or equal to one entry of a float array given at
 * construction, and prints itself as "vI >= gvJ". Both values are read on each IsTrueIn call, and
 * nothing is written to the state or the array.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and another variable non inferiority of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableNonInferiority : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the non inferior variable to be compared.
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
        /// Initialize a variable and another variable non inferiority of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the non inferior variable to be compared.</param>
        /// <param name="globalVariableIndex">The index of the used superior global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableNonInferiority(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // The array is held by reference, so the bound compared against follows writes that
            // other code makes to that array.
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
            // Equal values pass: 2 against 2 gives true, and 1.5 against 2 gives false. For
            // ordinary numbers this is the complement of the < test in
            // VariableGlobalVariableInferiority, but a NaN on either side makes both tests false.
            return state.Variables[_variableIndex] >= _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The printed text mirrors the operator in IsTrueIn, with the state variable on the
            // left and the array entry on the right.
            return "v" + _variableIndex + " >= gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
