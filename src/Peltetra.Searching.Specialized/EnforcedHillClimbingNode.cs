/*
 * One link of the singly linked open list used by enforced hill climbing, holding a state and the
 * next node.
 */
using System;
using Peltetra.Core;

namespace Peltetra.Searching.Specialized {
	[Serializable]
	internal sealed class EnforcedHillClimbingNode {
		internal const EnforcedHillClimbingNode None = null;

		internal readonly State State;

		internal EnforcedHillClimbingNode Next;

		internal EnforcedHillClimbingNode(State state) {
			State = state;
		}
	}
}
