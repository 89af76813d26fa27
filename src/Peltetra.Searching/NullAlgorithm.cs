/*
 * Search that always fails: it throws ResultNotFoundException without asking for any state.
 */
using System;
using System.Resources;

namespace Peltetra.Searching
{
	[Serializable]
	[CLSCompliant(isCompliant: true)]
	public sealed class NullAlgorithm<T> : ISearchAlgorithm<T>
	{
		public NullAlgorithm()
		{
		}

        public T Search()
		{
			throw new ResultNotFoundException();
		}
	}
}
