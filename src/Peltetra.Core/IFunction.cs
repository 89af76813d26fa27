/*
 * Contract for a numeric function of a state alone, returning a float; PlanLengthGetter implements
 * it by reporting the state's plan length.
 */
namespace Peltetra.Core {
    [System.CLSCompliant(true)]
    public interface IFunction {

        /// <summary>
        /// Returns the value of the mathematical (usually arithmetic) function in the given context.
        /// </summary>
        /// <param name="state">State to evaluate the function in.</param>
        /// <returns>Value of the function.</returns>
        float GetResultIn(State state);

        /// <summary>
        /// Returns a human-readable description of the current function.
        /// </summary>
        /// <returns>Human-readable description of the function.</returns>
        string ToString();
    }
}
