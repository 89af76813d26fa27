/*
 * Contract for a numeric function evaluated in a state in the context of an action, returning a
 * float; passing the action lets one implementation read that action's own data, and ToString
 * describes the function for that action.
 */
namespace Peltetra.Core {
    [System.CLSCompliant(true)]
    public interface IActionFunction {

        /// <summary>
        /// Returns the value of the mathematical (usually arithmetic) function in the given context
        /// of the given action.
        /// </summary>
        /// <param name="state">State to evaluate the function in.</param>
        /// <param name="action">Action which contains the function.</param>
        /// <returns>Value of the function.</returns>
        float GetResultIn(State state, Action action);

        /// <summary>
        /// Returns a human-readable description of the action function.
        /// </summary>
        /// <param name="action">An action which contains the function to be described.</param>
        /// <returns>Human-readable description of the function.</returns>
        string ToString(Action action);
    }
}
