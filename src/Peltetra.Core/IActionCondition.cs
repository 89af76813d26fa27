/*
 * Contract for a complex action precondition. Both methods receive the owning action as well as
 * the state, so one implementation can serve several actions by reading each action's own data;
 * Action.IsApplicableTo and Action.ToString call it.
 */
namespace Peltetra.Core {
    [System.CLSCompliant(true)]
    public interface IActionCondition {

        /// <summary>
        /// Returns whether the given action is applicable in the given state.
        /// </summary>
        /// <param name="state">(Environment) state.</param>
        /// <param name="action">Action to be applicable.</param>
        /// <returns><c>True</c> if and only if the action is applicable in the state.</returns>
        bool IsTrueIn(State state, Action action);

        /// <summary>
        /// Describes the condition in the context of the given action.
        /// </summary>
        /// <param name="action">Action which contains the condition.</param>
        /// <returns>Human-readable description of the condition.</returns>
        string ToString(Action action);
    }
}
