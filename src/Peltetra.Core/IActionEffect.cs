/*
 * Contract for a complex action effect. Action.ApplyTo calls ApplyTo on the new child state after
 * the fact deletions and additions, so an implementation changes that state in place; ToString
 * describes the effect for Action.ToString.
 */
namespace Peltetra.Core {
    [System.CLSCompliant(true)]
    public interface IActionEffect {

        /// <summary>
        /// Applies the effect of the given action to given state.
        /// </summary>
        /// <param name="state">(Environment) state.</param>
        /// <param name="action">An action providing the effect of which will be applied.</param>
        void ApplyTo(State state, Action action);

        /// <summary>
        /// Returns a human-readable description of the action effect.
        /// </summary>
        /// <param name="action">An action to which the effect being described belongs.</param>
        /// <returns>Human-readable description of the current effect.</returns>
        string ToString(Action action);
    }
}
