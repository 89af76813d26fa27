/*
 * Produces a state's successors lazily: the selector computes the packed list of candidate actions
 * once per call, and the returned enumerable applies each selected, applicable action only when
 * enumeration reaches it.
 */
using System;
using System.Collections.Generic;
using Peltetra.Core;
using Action = Peltetra.Core.Action;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// Default implementation of the <see cref="Peltetra.Core.IStateSuccessorsProvider&lt;State&gt;"/> interface.
	/// </summary>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class StateSuccessorsProvider : IStateSuccessorsProvider<State> {
		private readonly Action[] _actions;
		private readonly ActionSelector _actionSelector;

		/// <summary>
		/// Initializes a new instance of the <see cref="StateSuccessorsProvider"/> class.
		/// </summary>
		/// <param name="actions">An array containing all ground actions</param>
		/// <param name="actionSelector">A component used for selecting applicable actions</param>
		public StateSuccessorsProvider(Action[] actions, ActionSelector actionSelector) {
			_actions = actions;
			_actionSelector = actionSelector;
		}

		#region IStateSuccessorsProvider<State> Members

		public IEnumerable<State> GetSuccessors(State state) {
			// Computed once here, so enumerating the same result again reuses this list and yields
			// the same successors.
			var actionSelectionList = _actionSelector.GetActionSelectionList(state);
			return new ActionGeneratedStateEnumerable(state, _actions, actionSelectionList);
		}
		#endregion
	}
}
