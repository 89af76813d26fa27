/*
 * Computes, without changing anything, one state variable divided by one entry of a float array
 * given at construction, and renders it as "vI / gvJ". The dividend comes from the state passed to
 * GetResultIn and the divisor from the stored array, and both are read afresh on every call.
 * Because it implements Core.IFunction, it can be passed wherever one is taken, for example as the
 * nested function of VariableResultAssignment, which stores its result.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of a variable division by a global variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableDivision : Core.IFunction
    {
        #region Members

        /// <summary>
        /// Gets the index of the dividend, that is to say the divided variable.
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
        /// Initialize a variable division by a global variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the dividend, that is to say the divided variable.</param>
        /// <param name="globalVariableIndex">The index of the used divisor global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableDivision(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // Holds the caller's array itself, so the divisor follows later writes into it; no
            // index is checked here.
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
            // Float division does not throw on a zero divisor: v0 = 6 over gv1 = 0 gives positive
            // infinity, 0 over 0 gives NaN, and that value is returned to the caller unchanged.
            return state.Variables[_variableIndex] / _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            // Indices, not values, are printed, so the text does not reveal the divisor's current
            // content.
            return "v" + _variableIndex + " / gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
