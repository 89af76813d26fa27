/*
 * Tests whether one state variable equals the value of a nested Core.IFunction, evaluated on the
 * same state, and prints itself as "vI == (inner text)". The function is re-evaluated on each
 * IsTrueIn call, so a variable can be compared with an expression of other variables:
 * VariableResultEquality(0, new VariableVariableDivision(1, 2)) tests v0 == v1 / v2.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and a result equality of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultEquality : Core.ICondition
    {
        #region Members

        /// <summary>
        /// Gets the index of the left variable to be compared.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the right function to be compared.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable and a result equality of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the left variable to be compared.</param>
        /// <param name="function">The right function to be compared.</param>
        public VariableResultEquality(int variableIndex, Core.IFunction function)
        {
            _variableIndex = variableIndex;
            // Accepted without a check; a null function makes IsTrueIn and ToString throw
            // NullReferenceException.
            _function = function;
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
            // This is an exact comparison of computed floats, so a result that is off by one
            // rounding step fails. A NaN from the function, such as 0 / 0, makes the test false
            // even when the variable also holds NaN.
            return state.Variables[_variableIndex] == _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses keep the nested expression grouped as the right operand.
            return "v" + _variableIndex + " == (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
