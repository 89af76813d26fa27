/*
 * Wraps a state, the full action array and a bit-packed selection list so that each enumeration
 * creates a fresh ActionGeneratedStateEnumerator over them. The three values are stored as
 * references without copying and are shared by every enumerator made here, so later changes to the
 * arrays show up in later enumerations. Both GetEnumerator overloads build the same enumerator
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Peltetra.Core;
using Action = Peltetra.Core.Action;

namespace Peltetra.Searching.Specialized {
	/// <summary>
	/// An enumerator that iterates through all the actions and applies the applicable ones to the given state.
	/// It is best for states with undirect access and large-sized action sets.
	/// This is the diff class for <see cref="Peltetra.Searching.Specialized.ActionGeneratedStateEnumerator"/>.
	/// </summary>
	/// <remarks>This class is a diff enumerable.</remarks>
	/// <seealso cref="Peltetra.Searching.Specialized.ActionGeneratedStateEnumerator"/>
	/// <seealso cref="Peltetra.Searching.Specialized.ActionGeneratedStateEnumerable"/>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGeneratedStateEnumerable : IEnumerable<State> {
		private readonly State _state;
		private readonly Action[] _actions;
		private readonly int[] _actionSelectionList;

		/// <summary>
		/// The selection list holds one bit per action, 32 to a word, and is read by the
		/// enumerator, not here.
		/// </summary>
		public ActionGeneratedStateEnumerable(State state, Action[] actions, int[] actionSelectionList) {
			_state = state;
			_actions = actions;
			_actionSelectionList = actionSelectionList;
		}

		#region IEnumerable<State> Members

		public IEnumerator<State> GetEnumerator() {
			return new ActionGeneratedStateEnumerator(_state, _actions, _actionSelectionList);
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return new ActionGeneratedStateEnumerator(_state, _actions, _actionSelectionList);
		}

		#endregion
	}
}
