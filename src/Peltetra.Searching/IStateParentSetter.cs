/*
 * Receives parent links as best-first search expands; Reset runs first each search.
 */
using System;

namespace Peltetra.Searching
{
    [CLSCompliant(isCompliant: true)]
    public interface IStateParentSetter<T>
	{
		void SetParent(T state, T parent);

		void Reset();
	}
}
