/*
 * Computes one state variable plus the value of a nested Core.IFunction, evaluated on the same
 * state, and renders it as "vI + (inner text)". Nothing is written back; the addend is recomputed
 * on every GetResultIn call. Nesting instances of this class sums several variables, for example
 * v0 + (v1 + (v2 + 1)).
 */
using Peltetra.Core;
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and a result addition of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableResultSum : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the augend variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the addend function.
        /// </summary>
        private readonly Core.IFunction _function;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable and a result addition of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the augend variable.</param>
        /// <param name="function">The addend function.</param>
        public VariableResultSum(int variableIndex, Core.IFunction function)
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
        public float GetResultIn(State state)
        {
            // With v0 = 1.5 and (v1 + 1) where v1 = 2, the result is 4.5. A small addend can
            // vanish against a large variable, and a sum past the float range gives infinity.
            return state.Variables[_variableIndex] + _function.GetResultIn(state);
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The parentheses show the nesting, one pair for each level.
            return "v" + _variableIndex + " + (" + _function.ToString() + ")";
        }

        #endregion Methods
    }
}
