/*
 * Heuristic that estimates zero for every state, reducing A* ordering to path cost alone.
 */
using System;

namespace Peltetra.Searching
{
	[Serializable]
	[CLSCompliant(isCompliant: true)]
	public sealed class NullHeuristic<T> : IStateHeuristicCostProvider<T>
	{
		public NullHeuristic()
		{
		}

        public float GetHeuristicCost(T state)
		{
			return default(float);
		}
	}
}
