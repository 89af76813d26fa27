/*
 * Scales one state variable in place by the value of a nested Core.IFunction, computed on the same
 * state, and prints the step as "vI *= (inner text)". Each ApplyTo re-evaluates the factor and
 * multiplies the current value again.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by a multiplication of a variable by a result of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultMultiplicationAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the multiplied variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the factor to be assigned to the variable.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by a multiplication of a variable by a result of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the multiplied variable.</param>
        /// <param name="function">The factor to be assigned to the variable.</param>
        public VariableResultMultiplicationAssignment(int variableIndex, Core.IFunction function)
        {
            _variableIndex = variableIndex;
            // Stored without a null check, so a null function makes ApplyTo and ToString throw
            // NullReferenceException.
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
            // The variable's old value is read before the function runs, and the function sees the
            // state from before the write. With v0 = 3 and VariableOneSum(0), v0 becomes 3 * 4 =
            // 12.
            state.Variables[_variableIndex] *= _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses keep the nested factor grouped as one operand.
            return "v" + _variableIndex + " *= (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
