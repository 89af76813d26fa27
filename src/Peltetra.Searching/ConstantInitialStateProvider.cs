/*
 * Returns the state fixed at construction as the start of every search, including a null state.
 */
using System;

namespace Peltetra.Searching
{
	[Serializable]
	[CLSCompliant(isCompliant: true)]
	public sealed class ConstantInitialStateProvider<T> : IInitialStateProvider<T>
	{
		private T _initialState;

		public ConstantInitialStateProvider(T initialState)
		{
			_initialState = initialState;
		}

        public T GetInitialState()
		{
			return _initialState;
		}
	}
}
