/*
 * Computes one state variable divided by another from the same state, without writing anything,
 * and renders it as "vI / vJ". Both operands are read on every GetResultIn call. As a
 * Core.IFunction it can serve as the nested operand of the classes that take one.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable division by a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableVariableDivision : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the dividend, that is to say the divided variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the index of the divisor.
        /// </summary>
        private readonly int _otherVariableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable division by a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the dividend, that is to say the divided variable.</param>
        /// <param name="otherVariableIndex">The index of the divisor variable.</param>
        public VariableVariableDivision(int variableIndex, int otherVariableIndex)
        {
            _variableIndex = variableIndex;
            // The indices are not checked and may be equal.
            _otherVariableIndex = otherVariableIndex;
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
            // With v0 = 6 and v1 = 4 the result is 1.5. When both indices are the same, any finite
            // nonzero value gives 1, while 0 or infinity gives NaN. A zero divisor gives infinity
            // or NaN, with no exception.
            return state.Variables[_variableIndex] / state.Variables[_otherVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The dividend is printed first and the divisor second, matching the operand order.
            return "v" + _variableIndex + " / v" + _otherVariableIndex;
        }

        #endregion Methods
    }
}
