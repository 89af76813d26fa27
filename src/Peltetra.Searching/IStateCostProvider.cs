/*
 * Gives path cost that best-first searches use to order and improve states.
 */
using System;

namespace Peltetra.Searching
{
    [CLSCompliant(isCompliant: true)]
    public interface IStateCostProvider<T>
	{
		float GetCost(T state);
	}
}
