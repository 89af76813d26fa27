/*
 * Tests whether one state variable is strictly greater than one entry of a float array given at
 * construction, and prints itself as "vI > gvJ". Both values are read on each IsTrueIn call, and
 * nothing is modified.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and another variable superiority of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableSuperiority : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the superior variable to be compared.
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
        /// Initialize a variable and another variable superiority of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the superior variable to be compared.</param>
        /// <param name="globalVariableIndex">The index of the inferior global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableSuperiority(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // Held by reference, so the bound this condition compares against follows writes that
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
            // Strict comparison: 2 against 2 gives false, and 2.5 against 2 gives true. A NaN on
            // either side gives false, so this test and the <= test of
            // VariableGlobalVariableNonSuperiority can both be false for the same operands.
            return state.Variables[_variableIndex] > _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The printed text mirrors the operator in IsTrueIn, with the state variable on the
            // left.
            return "v" + _variableIndex + " > gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
