/*
 * Contract for a state change that needs no action context; ApplyTo returns nothing, so it alters
 * the given state in place, and ToString describes the step.
 */
namespace Peltetra.Core {
    [System.CLSCompliant(true)]
    public interface IEffect {

        /// <summary>
        /// Applies the effect of the current plan execution step to the given state.
        /// </summary>
        /// <param name="state">(Environment) state.</param>
        void ApplyTo(State state);

        /// <summary>
        /// Returns a human-readable description of the current plan execution step.
        /// </summary>
        /// <returns>Human-readable description of the current plan execution step.</returns>
        string ToString();
    }
}
