namespace Peltetra.Functional
{
    using Core;
    using System;
    using Action = Core.Action;

    /// <summary>
    /// Represents a global variable sum result function for a given action.
    /// </summary>
    /// <remarks>Implements <seealso cref="IActionFunction"/>.</remarks>
    [Serializable()]
    [CLSCompliant(true)]
    public sealed class	ActionGlobalVariableResultSum : IActionFunction
    {
        private readonly Int32 _globalVariableIndex;
        private readonly IActionFunction _function;
        private readonly Single[] _globalVariables;

        /// <summary>
        /// Constructs a new <seealso cref="ActionGlobalVariableResultSum"/> instance.
        /// </summary>
        /// <param name="globalVariableIndex">Index of the global variable in the action's variable array.</param>
        /// <param name="function">Function to get result from.</param>
        /// <param name="globalVariables">Global variables.</param>
        public ActionGlobalVariableResultSum(Int32 globalVariableIndex, IActionFunction function, Single[] globalVariables)
        {
            _globalVariableIndex = globalVariableIndex;
            _function = function;
            _globalVariables = globalVariables;
        }

        /// <summary>
        /// Gets the global variable value summed by the result of an embed function for a given action.
        /// </summary>
        /// <param name="state">State to get result in.</param>
        /// <param name="action">Action to get result in.</param>
        /// <returns>The global variable value summed by the result of an embed function for a <paramref name="action"/>.</returns>
        public Single GetResultIn(State state, Action action)
        {
            return _globalVariables[action.Variables[_globalVariableIndex]] + _function.GetResultIn(state, action);
        }

        /// <summary>
        /// Gets string representation of a gloabl variable result sum function for a given action.
        /// </summary>
        /// <param name="action">Action to get string representation for.</param>
        /// <returns>String representation of a gloabl variable result sum function for <paramref name="action"/>.</returns>
        public String ToString(Action action)
        {
            return "gv" + action.Variables[_globalVariableIndex] + " + (" + _function.ToString(action) + ")";
        }
    }
}
