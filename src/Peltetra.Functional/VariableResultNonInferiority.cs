/*
 * Tests whether one state variable is greater than or equal to the value of a nested
 * Core.IFunction, evaluated on the same state, and prints itself as "vI >= (inner text)". The
 * function is recomputed on each IsTrueIn call, and the state is left unchanged.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and a result non inferiority of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultNonInferiority : Core.ICondition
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
        /// Initialize a variable and a result non inferiority of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the left variable to be compared.</param>
        /// <param name="function">The right function to be compared.</param>
        public VariableResultNonInferiority(int variableIndex, Core.IFunction function)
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
            // With v0 = 2 and (v1 + 1) where v1 = 1, the result is true because the values are
            // equal. A NaN on either side gives false, so this test and
            // VariableResultInferiority's < test can both fail.
            return state.Variables[_variableIndex] >= _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses keep the nested expression grouped as the right operand.
            return "v" + _variableIndex + " >= (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
