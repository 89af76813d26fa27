/*
 * Increments one state variable in place by 1, and prints the step as "vI += 1". Repeated calls
 * count upward from the current value: 0 becomes 1, then 2, then 3.
 */
using System;

namespace Peltetra.Functional
{
    /// <summary>
    /// A class holding informations of an assignment by an addition of a variable by one of a transition.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public sealed class VariableOneSumAssignment : Core.IEffect
    {
        #region Members

        /// <summary>
        /// Gets the index of the augend, that is to say the assigned variable.
        /// </summary>
        private readonly int _variableIndex;

        #endregion Members

        #region Construction

        /// <summary>
        /// Initialize an assignment by an addition of a variable by one of a transition.
        /// </summary>
        /// <param name="variableIndex">The index of the augend, that is to say the assigned variable.</param>
        public VariableOneSumAssignment(int variableIndex)
        {
            _variableIndex = variableIndex;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Apply the current effect, to a specified state.
        /// </summary>
        /// <param name="state">The state to be changed.</param>
        public void ApplyTo(Core.State state)
        {
            // Counting with this effect stalls at 16777216, which is 2 to the 24th, because adding
            // 1 there rounds back to the same float.
            state.Variables[_variableIndex] += 1f;
        }

        /// <summary>
        /// Returns a System.String that represents the current Object.
        /// </summary>
        /// <returns>A System.String that represents the current Object.</returns>
        public override string ToString()
        {
            return "v" + _variableIndex + " += 1";
        }

        #endregion Methods
    }
}
