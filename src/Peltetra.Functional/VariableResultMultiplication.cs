/*
 * Computes one state variable multiplied by the value of a nested Core.IFunction, evaluated on the
 * same state, and renders it as "vI * (inner text)". Nothing is written back, and the factor is
 * recomputed on every GetResultIn call, so the result follows the current state.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable multiplied by a result of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultMultiplication : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the multiplied variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the multiplying function.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable multiplied by a result of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the multiplied variable.</param>
        /// <param name="function">The multiplying function.</param>
        public VariableResultMultiplication(int variableIndex, Core.IFunction function)
        {
            _variableIndex = variableIndex;
            // Stored without a null check, so a null function makes GetResultIn and ToString throw
            // NullReferenceException.
            _function = function;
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
            // With v0 = 3 and (v1 - 1) where v1 = 5, the result is 12. A product past the float
            // range gives infinity, and infinity times 0 gives NaN, without an exception.
            return state.Variables[_variableIndex] * _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses keep the nested factor grouped, so "v0 * (v1 + 1)" is not misread as
            // v0 * v1 + 1.
            return "v" + _variableIndex + " * (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
