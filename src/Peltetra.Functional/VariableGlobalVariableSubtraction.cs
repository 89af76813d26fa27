/*
 * Computes one state variable minus one entry of a float array given at construction, without
 * changing either, and renders it as "vI - gvJ". The minuend is read from the state argument and
 * the subtrahend from the stored array on each call. As a Core.IFunction it can feed the classes
 * that take a nested function.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a global variable subtraction from a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableSubtraction : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the subtracted variable.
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
        /// Initialize a global variable subtraction from a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the subtracted variable.</param>
        /// <param name="globalVariableIndex">The index of the subtracting global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableSubtraction(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // The array reference is kept, so its contents at the time GetResultIn runs are what
            // gets subtracted.
            _globalVariables = globalVariables;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Gets the calculated real value of the current object supposing it is a function applied to a specified state.
        /// </summary>
        /// <param name="state">The state where the function is to be applied to.</param>
        /// <returns>The calculated real value.</returns>
        public float GetResultIn(Core.State state)
        {
            // The order matters: v = 5 and gv = 2 give 3, not -3. Infinity minus infinity gives
            // NaN, and an out-of-range index throws here rather than at construction.
            return state.Variables[_variableIndex] - _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The text keeps the operand order of the subtraction, with the state variable first.
            return "v" + _variableIndex + " - gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
