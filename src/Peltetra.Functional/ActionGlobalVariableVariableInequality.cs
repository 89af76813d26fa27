namespace Peltetra.Functional
{
    using Core;
    using System;
    using Action = Core.Action;

    /// <summary>
    /// Represents a global variable and variable inequality condition for a given action.
    /// </summary>
    /// <remarks>Implements <seealso cref="IActionCondition"/>.</remarks>
    [Serializable()]
    [CLSCompliant(true)]
    public sealed class ActionGlobalVariableVariableInequality : IActionCondition
    {
        private readonly Int32 _globalVariableIndex;
        private readonly Int32 _actionVariableIndex;
        private readonly Single[] _globalVariables;

        /// <summary>
        /// Constructs a new <seealso cref="ActionGlobalVariableVariableInequality"/> instance.
        /// </summary>
        /// <param name="globalVariableIndex">Index of the global variable in the action's variable array.</param>
        /// <param name="actionVariableIndex">Index of the compared variable in the action's variable array.</param>
        /// <param name="globalVariables">Global variables.</param>
        public ActionGlobalVariableVariableInequality(Int32 globalVariableIndex, Int32 actionVariableIndex, Single[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }

        /// <summary>
        /// Checks that a global variable is not equal to a state variable value of the action's compared variable for a given action.
        /// </summary>
        /// <param name="state">State to apply check to.</param>
        /// <param name="action">Action to apply check to.</param>
        /// <returns><code>true</code> if the global variable is not equal to a state variable value of the action's compared variable for <paramref name="action"/>; otherwise <code>false</code>.</returns>
        public Boolean IsTrueIn(State state, Action action)
        {
            return _globalVariables[action.Variables[_globalVariableIndex]] != state.Variables[action.Variables[_actionVariableIndex]];
        }

        /// <summary>
        /// Gets string representation of a gloabl variable and variable inequality condition for a given action.
        /// </summary>
        /// <param name="action">Action to get string representation for.</param>
        /// <returns>String representation of a gloabl variable and variable inequality condition for <paramref name="action"/>.</returns>
        public String ToString(Action action)
        {
            return "gv" + action.Variables[_globalVariableIndex] + " != v" + action.Variables[_actionVariableIndex];
        }
    }
}
