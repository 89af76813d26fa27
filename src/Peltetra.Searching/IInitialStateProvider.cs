/*
 * Supplies the start state; each Search call asks for it once.
 */
using System;

namespace Peltetra.Searching
{
    [CLSCompliant(isCompliant: true)]
    public interface IInitialStateProvider<T>
	{
		T GetInitialState();
	}
}
