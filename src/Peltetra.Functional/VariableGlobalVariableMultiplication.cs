/*
 * Computes the product of one state variable and one entry of a float array given at construction,
 * without writing anything back, and renders it as "vI * gvJ". As a Core.IFunction it can be
 * nested in the classes that take one, such as VariableResultAssignment, which calls GetResultIn
 * and stores the value.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable multiplied by a global variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableMultiplication : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the multiplied variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the index of the used global variable component of the state.
        /// </summary>
        private readonly int _globalVariableIndex;

        /// <summary>
        /// Gets the used global variables.
        /// </summary>
        private readonly float[] _globalVariables;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize a variable multiplied by a global variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the multiplied variable.</param>
        /// <param name="globalVariableIndex">The index of the used multiplying global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableMultiplication(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // The array is shared, not copied, so the factor used is read from it anew at each
            // GetResultIn call.
            _globalVariables = globalVariables;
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
            // Float overflow gives infinity rather than an exception: 1e30 times 1e30 is past the
            // float range and yields positive infinity. Multiplying by 0 gives 0, except that
            // infinity times 0 gives NaN.
            return state.Variables[_variableIndex] * _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // The operands keep their order in the text, although the product itself does not
            // depend on that order.
            return "v" + _variableIndex + " * gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
