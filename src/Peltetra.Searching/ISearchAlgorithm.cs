/*
 * Common entry point: Search returns a goal or throws ResultNotFoundException here.
 */
using System;

namespace Peltetra.Searching
{
    [CLSCompliant(isCompliant: true)]
    public interface ISearchAlgorithm<T>
	{
		T Search();
	}
}
