/*
 * Decides whether a state ends a search; searches return the state it accepts.
 */
using System;

namespace Peltetra.Searching
{
    [CLSCompliant(isCompliant: true)]
    public interface IGoalStateVerifier<T>
	{
		bool IsGoal(T state);
	}
}
