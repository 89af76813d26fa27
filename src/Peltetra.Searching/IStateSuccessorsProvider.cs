/*
 * Lists a state's next states; searches enumerate the result once per expansion.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Searching
{
    [CLSCompliant(isCompliant: true)]
    public interface IStateSuccessorsProvider<T>
	{
		IEnumerable<T> GetSuccessors(T state);
	}
}
