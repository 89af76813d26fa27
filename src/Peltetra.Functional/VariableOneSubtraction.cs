/*
 * Computes one state variable minus 1 without changing the state, and renders it as "vI - 1". As a
 * Core.IFunction it can be nested in the classes that take one: VariableResultEquality(0, new
 * VariableOneSubtraction(2)) prints "v0 == (v2 - 1)".
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a one subtraction from a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneSubtraction : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the subtracted variable.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a one subtraction from a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the subtracted variable.</param>
        public VariableOneSubtraction(int variableIndex)
        {
            _variableIndex = variableIndex;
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
            // For example, v = 5 gives 4 and v = 0.5 gives -0.5. At magnitudes such as 1e8 the
            // spacing between floats exceeds 1, so the result equals the input.
            return state.Variables[_variableIndex] - 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            return "v" + _variableIndex + " - 1";
        }

        #endregion Methods
    }
}
