/*
 * Computes one state variable divided by the value of a nested Core.IFunction, evaluated on the
 * same state, and renders it as "vI / (inner text)". Nothing is written, and the divisor is
 * recomputed on every call.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable division by a result of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultDivision : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the divided variable.
        /// </summary>
        private readonly int _variableIndex;
        /// <summary>
        /// The divisor can be any Core.IFunction, including another division, which prints as
        /// nested parentheses such as "v0 / (v1 / v2)".
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable division by a result of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the divided variable.</param>
        /// <param name="function">The divisor function.</param>
        public VariableResultDivision(int variableIndex, Core.IFunction function)
        {
            _variableIndex = variableIndex;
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
            // With v0 = 6 over (v1 - 1), v1 = 3 gives 3, and v1 = 1 gives positive infinity; a
            // zero divisor yields infinity or NaN, not an exception.
            return state.Variables[_variableIndex] / _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses keep the nested expression grouped as the divisor.
            return "v" + _variableIndex + " / (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
