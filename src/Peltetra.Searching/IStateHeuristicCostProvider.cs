/*
 * Gives a remaining-cost estimate used by beam, hill-climbing and A* searches.
 */
using System;

namespace Peltetra.Searching
{
    [CLSCompliant(isCompliant: true)]
    public interface IStateHeuristicCostProvider<T>
	{
		float GetHeuristicCost(T state);
	}
}
