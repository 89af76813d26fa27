/*
 * Decreases one state variable in place by the value of a nested Core.IFunction, computed on the
 * same state, and prints the step as "vI -= (inner text)". The amount is re-evaluated on each
 * ApplyTo, so it can change as the state changes.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by a result subtraction from a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultSubtractionAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the subtrahend to be assigned.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by a result subtraction from a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the assigned variable.</param>
        /// <param name="function">The subtrahend to be assigned.</param>
        public VariableResultSubtractionAssignment(int variableIndex, Core.IFunction function)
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
            // The old value is read before the function runs, and the function sees the state from
            // before the write. With v0 = 10 and VariableOneSum(0), v0 becomes 10 - 11 = -1.
            state.Variables[_variableIndex] -= _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses keep the whole nested value grouped as the amount subtracted.
            return "v" + _variableIndex + " -= (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
