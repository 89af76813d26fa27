/*
 * Contract for a condition that depends on the state alone, with no action context; IsTrueIn
 * reports whether it holds and ToString describes it.
 */
namespace Peltetra.Core {
    [System.CLSCompliant(true)]
    public interface ICondition {

        /// <summary>
        /// Returns satisfiability of the condition in the given context.
        /// </summary>
        /// <param name="state">State in which the condition might hold.</param>
        /// <returns><c>True</c> if and only if the condition holds in the given state.</returns>
        bool IsTrueIn(State state);

        /// <summary>
        /// Returns a human-readable description of the current condition.
        /// </summary>
        /// <returns>Human-readable description of the condition.</returns>
        string ToString();
    }
}
