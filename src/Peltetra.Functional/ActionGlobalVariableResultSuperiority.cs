namespace Peltetra.Functional
{
    using Core;
    using System;
    using Action = Core.Action;

    /// <summary>
    /// Represents a global variable and result superiority condition for a given action.
    /// </summary>
    /// <remarks>Implements <seealso cref="IActionCondition"/>.</remarks>
    [Serializable()]
    [CLSCompliant(true)]
    public sealed class ActionGlobalVariableResultSuperiority : IActionCondition
    {
        private readonly Int32 _globalVariableIndex;
        private readonly IActionFunction _function;
        private readonly Single[] _globalVariables;

        /// <summary>
        /// Constructs a new <seealso cref="ActionGlobalVariableResultSuperiority"/> instance.
        /// </summary>
        /// <param name="globalVariableIndex">Index of the global variable in the action's variable array.</param>
        /// <param name="function">Function to get result from.</param>
        /// <param name="globalVariables">Global variables.</param>
        public ActionGlobalVariableResultSuperiority(Int32 globalVariableIndex, IActionFunction function, Single[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _function = function;
            _globalVariables = globalVariables;
        }

        /// <summary>
        /// Checks that a global variable would be greater than the result of an embed function for a given action.
        /// </summary>
        /// <param name="state">State to apply check to.</param>
        /// <param name="action">Action to apply check to.</param>
        /// <returns><code>true</code> if the global variable would be greater than the result of an embed function for <paramref name="action"/>; otherwise <code>false</code>.</returns>
        public Boolean IsTrueIn(State state, Action action)
        {
            return _globalVariables[action.Variables[_globalVariableIndex]] > _function.GetResultIn(state, action);
        }

        /// <summary>
        /// Gets string representation of a gloabl variable and result superiority condition for a given action.
        /// </summary>
        /// <param name="action">Action to get string representation for.</param>
        /// <returns>String representation of a gloabl variable and result superiority condition for <paramref name="action"/>.</returns>
        public String ToString(Action action)
        {
            return "gv" + action.Variables[_globalVariableIndex] + " > (" + _function.ToString(action) + ")";
        }
    }
}
