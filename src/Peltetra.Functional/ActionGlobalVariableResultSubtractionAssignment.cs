namespace Peltetra.Functional
{
    using Core;
    using System;
    using Action = Core.Action;

    /// <summary>
    /// Represents a global variable subtraction result assignment effect for a given action.
    /// </summary>
    /// <remarks>Implements <seealso cref="IActionEffect"/>.</remarks>
    [Serializable()]
    [CLSCompliant(true)]
    public sealed class ActionGlobalVariableResultSubtractionAssignment : IActionEffect
    {
        private readonly Int32 _globalVariableIndex;
        private readonly IActionFunction _function;
        private readonly Single[] _globalVariables;

        /// <summary>
        /// Constructs a new <seealso cref="ActionGlobalVariableResultSubtractionAssignment"/> instance.
        /// </summary>
        /// <param name="globalVariableIndex">Index of the global variable in the action's variable array.</param>
        /// <param name="function">Function to get result from.</param>
        /// <param name="globalVariables">Global variables.</param>
        public ActionGlobalVariableResultSubtractionAssignment(Int32 globalVariableIndex, IActionFunction function, Single[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _function = function;
            _globalVariables = globalVariables;
        }

        /// <summary>
        /// Applies global variable subtraction result assignment effect to a given state for a given action.
        /// </summary>
        /// <remarks>Subtracts global variable value by the result of an embed function for <paramref name="action"/>.</remarks>
        /// <param name="state">State to apply effect to.</param>
        /// <param name="action">Action to apply effect to.</param>
        public void ApplyTo(State state, Action action)
        {
            _globalVariables[action.Variables[_globalVariableIndex]] -= _function.GetResultIn(state, action);
        }

        /// <summary>
        /// Gets string representation of a gloabl variable result subtraction assignment effect for a given action.
        /// </summary>
        /// <param name="action">Action to get string representation for.</param>
        /// <returns>String representation of a gloabl variable result subtraction assignment effect for <paramref name="action"/>.</returns>
        public String ToString(Action action)
        {
            return "gv" + action.Variables[_globalVariableIndex] + " -= (" + _function.ToString(action) + ")";
        }
    }
}
