/*
 * Sets a state's parent link by delegating to State.SetParent; the manager holds no data, so Reset
 * has nothing to clear.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// Default implementation of the <see cref="IStateParentSetter&lt;State&gt;"/> interface.
	/// </summary>
	/// <remarks>
	/// Whenever a new state is added to a parental search tree a parent link is established through using
	/// the SetParent method.
	/// </remarks>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class StateParentalManager : IStateParentSetter<State> {
		#region IStateParentSetter<State> Members

		/// <see cref="IStateParentSetter&lt;State&gt;.SetParent"/>
		public void SetParent(State state, State parent) {
			state.SetParent(parent);
		}

		/// <summary>
		/// Resets the state of the manager.
		/// </summary>
		public void Reset() { }

		#endregion
	}
}
