/*
 * Divides one state variable in place by the value of a nested Core.IFunction, computed on the
 * same state, and prints the step as "vI /= (inner text)". The function is re-evaluated on each
 * ApplyTo, so its value can change as earlier effects change the state.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by a division of a variable by a result of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultDivisionAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the dividend, that is to say the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the divisor to be assigned to the variable.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by a division of a variable by a result to a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the dividend, that is to say the assigned variable.</param>
        /// <param name="function">The function to be assigned to the variable.</param>
        public VariableResultDivisionAssignment(int variableIndex, Core.IFunction function)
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
            // The variable's current value is read before the function runs, and the function sees
            // the state from before the write. With v0 = 8 and VariableOneSum(0), the result is 8
            // / 9, about 0.889. A zero result gives infinity or NaN.
            state.Variables[_variableIndex] /= _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses keep the nested expression grouped as the divisor.
            return "v" + _variableIndex + " /= (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
