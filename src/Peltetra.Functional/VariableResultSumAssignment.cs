/*
 * Increases one state variable in place by the value of a nested Core.IFunction, computed on the
 * same state, and prints the step as "vI += (inner text)". Each ApplyTo re-evaluates the addend
 * and adds it to the current value, so repeated calls accumulate.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by an addition of a variable by a result of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultSumAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the augend, that is to say the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the addend function.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by an addition of a variable by a result of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the augend, that is to say the assigned variable.</param>
        /// <param name="function">The addend to be assigned to the variable.</param>
        public VariableResultSumAssignment(int variableIndex, Core.IFunction function)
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
            // The function sees the state from before the write. With v0 = 2 and
            // VariableOneSum(0), v0 becomes 2 + 3 = 5, and a second call gives 5 + 6 = 11.
            state.Variables[_variableIndex] += _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses keep the nested addend grouped as one operand.
            return "v" + _variableIndex + " += (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
