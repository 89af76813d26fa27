/*
 * Tests whether one state variable differs from one entry of a float array given at construction,
 * and prints itself as "vI != gvJ". For any operands, including NaN, the result is the exact
 * negation of the == test that VariableGlobalVariableEquality makes on the same indices and array.
 * Both values are read from the current state and the current array contents on each call.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and global variable inequality of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableInequality : Core.ICondition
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
        /// Initialize a variable and global variable inequality of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the left variable to be compared.</param>
        /// <param name="globalVariableIndex">The index of the used right global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableInequality(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // The array reference is stored, not copied, so the condition can change its answer
            // without the state changing, if other code writes into that array.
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
            // A NaN on either side makes this true, and values that differ by a single rounding
            // step, such as 0.99999994f against 1f, also count as different.
            return state.Variables[_variableIndex] != _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The operator text matches the C# operator used in IsTrueIn, so the printed form
            // reads as the test itself.
            return "v" + _variableIndex + " != gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
