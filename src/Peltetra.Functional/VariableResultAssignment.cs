/*
 * Overwrites one state variable with the value of a nested Core.IFunction, evaluated on the same
 * state, and prints itself as "vI = (text of the function)". The nested object can be any
 * Core.IFunction, including the ones here, so expressions form trees: VariableResultAssignment(0,
 * new VariableOneSum(0)) increments v0 and prints "v0 = (v0 + 1)".
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable assignment by a result of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the function to be assigned to the variable.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable assignment by a result to a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the assigned variable.</param>
        /// <param name="function">The function to be assigned to the variable.</param>
        public VariableResultAssignment(int variableIndex, Core.IFunction function)
        {
            _variableIndex = variableIndex;
            // The function is stored as given and must not be null, since ApplyTo and ToString
            // call it without a check.
            _function = function;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Apply the current effect, to a specified state.
        /// </summary>
        /// <param name="state">The state to be changed.</param>
        public void ApplyTo(Core.State state)
        {
            // The function is evaluated before the store, so any read of the target variable
            // inside it sees the old value.
            state.Variables[_variableIndex] = _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The nested text is wrapped in parentheses, so deeper nesting prints as nested
            // parentheses.
            return "v" + _variableIndex + " = (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
