namespace Peltetra.Functional
{
    using Core;
    using System;
    using Action = Core.Action;

    /// <summary>
    /// Represents a global variable division and variable assignment effect for a given action.
    /// </summary>
    /// <remarks>Implements <seealso cref="IActionEffect"/>.</remarks>
    [Serializable()]
    [CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableDivisionAssignment : IActionEffect
    {
        private readonly Int32 _globalVariableIndex;
        private readonly Int32 _actionVariableIndex;
        private readonly Single[] _globalVariables;

        /// <summary>
        /// Constructs a new <seealso cref="ActionGlobalVariableVariableDivisionAssignment"/> instance.
        /// </summary>
        /// <param name="globalVariableIndex">Index of the global variable in the action's variable array.</param>
        /// <param name="actionVariableIndex">Index of the divisor variable in the action's variable array.</param>
        /// <param name="globalVariables">Global variables.</param>
        public ActionGlobalVariableVariableDivisionAssignment(Int32 globalVariableIndex, Int32 actionVariableIndex, Single[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }

        /// <summary>
        /// Applies global variable division and variable assignment effect to a given state for a given action.
        /// </summary>
        /// <remarks>Keep in mind that this function doesn't check <paramref name="action"/>'s superset for identity.</remarks>
        /// <param name="state">State to apply effect to.</param>
        /// <param name="action">Action to apply effect to.</param>
        public void ApplyTo(State state, Action action)
        {
            _globalVariables[action.Variables[_globalVariableIndex]] /= state.Variables[action.Variables[_actionVariableIndex]];
        }

        /// <summary>
        /// Gets string representation of a gloabl variable division and value assignment effect for a given action.
        /// </summary>
        /// <param name="action">Action to get string representation for.</param>
        /// <returns>String representation of a gloabl variable division and value assignment effect for <paramref name="action"/>.</returns>
        public String ToString(Action action)
        {
            return "gv" + action.Variables[_globalVariableIndex] + " /= v" + action.Variables[_actionVariableIndex];
        }
    }
}
