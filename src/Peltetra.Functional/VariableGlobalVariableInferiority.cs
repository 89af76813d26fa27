/*
 * Tests whether one state variable is strictly less than one entry of a float array given at
 * construction, and prints itself as "vI < gvJ". Each IsTrueIn call reads the current state value
 * and the current array entry, and neither is modified.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and another variable inferiority of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableInferiority : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the inferior variable to be compared.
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
        /// Initialize a variable and another variable inferiority of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the inferior variable to be compared.</param>
        /// <param name="globalVariableIndex">The index of the superior used global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableInferiority(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // Kept by reference, so the bound compared against is whatever that array holds when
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
            // Strict comparison: v = 2 against gv = 2 gives false, and 1.5 against 2 gives true.
            // Any NaN operand gives false, so for the same operands this test and the >= test of
            // VariableGlobalVariableNonInferiority can both be false.
            return state.Variables[_variableIndex] < _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The variable is printed on the left, matching its place in the comparison, and only
            // indices appear.
            return "v" + _variableIndex + " < gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
