/*
 * Walks action ids in ascending order, keeps those whose bit is set in the packed selection list,
 * and yields the result of applying each non-null action that is applicable to the fixed source
 * state. The source state never changes, so every yielded state is a one-step successor of it.
 * _currentActionId is the resume point between MoveNext calls, and _currentState holds the last
 * successor, or null before the first call and after the end.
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
	/// This is the diff class for <see cref="Peltetra.Searching.Specialized.ActionGeneratedStateEnumerable"/>.
	/// </summary>
	/// <remarks>This class is a diff enumerator.</remarks>
	/// <seealso cref="Peltetra.Searching.Specialized.ActionGeneratedStateEnumerable"/>
	[Serializable]
	[CLSCompliant(true)]
	public sealed class ActionGeneratedStateEnumerator : IEnumerator<State> {
		private readonly State _state;
		private readonly Action[] _actions;
		private readonly int _actionCount;
		private readonly int[] _actionSelectionList;

		private int _currentActionId;
		private State _currentState;

		public ActionGeneratedStateEnumerator(State state, Action[] actions, int[] actionSelectionList) {
			_state = state;
			_actions = actions;
			_actionCount = actions.Length;
			_actionSelectionList = actionSelectionList;
		}

		#region IEnumerator<State> Members

		public State Current {
			get {
				// Null means MoveNext has not yet returned true, or the walk has ended or been
				// reset.
				if (_currentState == null) {
					throw new InvalidOperationException( );
				}
				return _currentState;
			}
		}

		#endregion

		#region IEnumerator Members

		object IEnumerator.Current => Current;

		public bool MoveNext() {
			while (true) {
				if (_currentActionId >= _actionCount) {
					_currentState = null;
					return false;
				}
				// Tests bit id % 32 of word id / 32; for example action 37 is bit 5 of word 1, so
				// the list needs at least ceil(actionCount / 32) words.
				if ((_actionSelectionList[_currentActionId / 32] & (1 << (_currentActionId % 32))) != 0) {
					Action action = _actions[_currentActionId];
					if ((action != null) && (action.IsApplicableTo(_state))) {
						_currentState = action.ApplyTo(_state);
						// Advance before returning so that the next call resumes after this action
						// and does not yield it again.
						++_currentActionId;
						return true;
					}
				}
				++_currentActionId;
			}
		}

		public void Reset() {
			// After Reset the same actions are walked again from id 0 against the same source
			// state.
			_currentActionId = 0;
			_currentState = null;
		}

		#endregion

		#region IDisposable Members

		public void Dispose() {
			// Nothing to Dispose
		}

		#endregion
	}
}
