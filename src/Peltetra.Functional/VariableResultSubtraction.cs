/*
 * Computes one state variable minus the value of a nested Core.IFunction, evaluated on the same
 * state, and renders it as "vI - (inner text)". Nothing is written, and the subtrahend is
 * recomputed on every call.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a result subtraction from a variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultSubtraction : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the subtracted variable.
        /// </summary>
        private readonly int _variableIndex;
        /// <summary>
        /// The subtrahend can be any Core.IFunction; its whole value is subtracted, so v0 - (v1 -
        /// 1) with v0 = 5 and v1 = 3 gives 3, not 1.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a result subtraction from a variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the subtracted variable.</param>
        /// <param name="function">The subtrahend function.</param>
        public VariableResultSubtraction(int variableIndex, Core.IFunction function)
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
            // The order matters: the nested value is taken from the variable, not the other way
            // round. Infinity minus infinity gives NaN.
            return state.Variables[_variableIndex] - _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses preserve the grouping shown in the worked example above, which
            // subtraction needs.
            return "v" + _variableIndex + " - (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
