namespace Peltetra.Functional
{
    using Core;
    using System;
    using Action = Core.Action;

    /// <summary>
    /// Represents a global variable divided by a variable division function for a given action.
    /// </summary>
    /// <remarks>Implements <seealso cref="IActionFunction"/>.</remarks>
    [Serializable()]
    [CLSCompliant(true)]
    public sealed class	ActionGlobalVariableVariableDivision : IActionFunction
    {
        private readonly Int32 _globalVariableIndex;
        private readonly Int32 _actionVariableIndex;
        private readonly Single[] _globalVariables;

        /// <summary>
        /// Constructs a new <seealso cref="ActionGlobalVariableVariableDivision"/> instance.
        /// </summary>
        /// <param name="globalVariableIndex">Index of the global variable in the action's variable array.</param>
        /// <param name="actionVariableIndex">Index of the divisor variable in the action's variable array.</param>
        /// <param name="globalVariables">Global variables.</param>
        public ActionGlobalVariableVariableDivision(Int32 globalVariableIndex, Int32 actionVariableIndex, Single[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _actionVariableIndex = actionVariableIndex;
            _globalVariables = globalVariables;
        }

        /// <summary>
        /// Gets a global variable value divided by a state variable value of the action's divisor varaible for a given action.
        /// </summary>
        /// <remarks>Keep in mind that this function doesn't check <paramref name="action"/>'s superset for identity.</remarks>
        /// <param name="state">State to get result in.</param>
        /// <param name="action">Action to get result in.</param>
        /// <returns>A global variable value divided by a state variable value of the action's divisor varaible for <paramref name="action"/>.</returns>
        public Single GetResultIn(State state, Action action)
        {
            return _globalVariables[action.Variables[_globalVariableIndex]] / state.Variables[action.Variables[_actionVariableIndex]];
        }

        /// <summary>
        /// Gets string representation of a gloabl variable result division function for a given action.
        /// </summary>
        /// <param name="action">Action to get string representation for.</param>
        /// <returns>String representation of a gloabl variable result division function for <paramref name="action"/>.</returns>
        public String ToString(Action action)
        {
            return "gv" + action.Variables[_globalVariableIndex] + " / v" + action.Variables[_actionVariableIndex];
        }
    }
}
