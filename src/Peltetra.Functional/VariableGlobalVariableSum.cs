/*
 * Computes the sum of one state variable and one entry of a float array given at construction, and
 * renders it as "vI + gvJ". Nothing is written back. GetResultIn reads both operands on every
 * call, so its result follows later changes to the state or to the array.
 */
using Peltetra.Core;
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable and a global variable addition of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableSum : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the augend variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the index of the addend global variable component of the state.
        /// </summary>
        private readonly int _globalVariableIndex;

        /// <summary>
        /// Gets the used global variables.
        /// </summary>
        private readonly float[] _globalVariables;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable and a global variable addition of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the augend variable.</param>
        /// <param name="globalVariableIndex">The index of the addend global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableSum(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // Shares the caller's array instead of copying it, and checks neither index.
            _globalVariables = globalVariables;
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
            // For example, v = 1.5 and gv = 2 give 3.5. Float limits apply: a small addend can
            // vanish against a large variable, as 1e8 plus 1 gives 1e8, and a sum past the float
            // range gives infinity.
            return state.Variables[_variableIndex] + _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The operands are printed in the order they are added, with the state variable first.
            return "v" + _variableIndex + " + gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
