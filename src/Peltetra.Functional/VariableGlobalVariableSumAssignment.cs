/*
 * Increases one state variable in place by one entry of a float array given at construction, and
 * prints the step as "vI += gvJ". VariableGlobalVariableSum only returns the sum; ApplyTo here
 * writes it back, so repeated calls accumulate: v0 = 1 with gv2 = 0.5 gives 1.5, then 2.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by an addition of a variable by a global variable of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableGlobalVariableSumAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the augend, that is to say the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        /// <summary>
        /// Gets the index of the used addend global variable component of the state.
        /// </summary>
        private readonly int _globalVariableIndex;

        /// <summary>
        /// Gets the used global variables.
        /// </summary>
        private readonly float[] _globalVariables;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by an addition of a variable by a global variable of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the augend, that is to say the assigned variable.</param>
        /// <param name="globalVariableIndex">The index of the used addend global variable component of the state.</param>
        /// <param name="globalVariables">The used global variables.</param>
        public VariableGlobalVariableSumAssignment(int variableIndex, int globalVariableIndex, float[] globalVariables)
        {
            _variableIndex = variableIndex;
            _globalVariableIndex = globalVariableIndex;
            // The reference is stored as given, so the amount added is read from that array at
            // each call and reflects writes made to it elsewhere.
            _globalVariables = globalVariables;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Apply the current effect, to a specified state.
        /// </summary>
        /// <param name="state">The state to be changed.</param>
        public void ApplyTo(Core.State state)
        {
            // A negative entry decreases the variable. Because of float rounding, 1e8 plus 1
            // leaves 1e8, so repeated small additions to a large value can have no effect at all.
            state.Variables[_variableIndex] += _globalVariables[_globalVariableIndex];
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            return "v" + _variableIndex + " += gv" + _globalVariableIndex;
        }

        #endregion Methods
    }
}
