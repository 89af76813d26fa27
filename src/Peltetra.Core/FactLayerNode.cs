/*
 * A graph node for one fact. Its LayerIndex, stamped by the layer that first reaches it, marks the
 * earliest layer where the fact holds, and AchievingAction is the action chosen to reach it there,
 * which stays null for facts of the initial state. During plan extraction the true-times list
 * records the levels at which an already chosen action makes the fact true, so the same goal is
 * not achieved twice.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Core {
    /// <summary>
    /// Encapsulates a relaxed planning graph's layer node object to be used by <see cref="RelaxedPlanner"/>. 
    /// </summary>
    [Serializable]
    internal sealed class FactLayerNode : LayerNode<FactLayerNode> {
        /// <summary>
        /// The index of fact managed by the current layer node.
        /// </summary>
        internal int FactIndex;

        /// <summary>
        /// Represents whether the current fact is a planning goal.
        /// </summary>
        internal bool IsGoal;

        private List<int> _trueTimes;

        /// <summary>
        /// The action to reach the current fact.
        /// </summary>
        internal Action AchievingAction;

        internal FactLayerNode(int factIndex, bool isGoal) {
            FactIndex = factIndex;
            IsGoal = isGoal;
            _trueTimes = new List<int>();
        }

        /// <summary>
        /// Adds the given time to the list of instances at which the current fact can be considered true. 
        /// </summary>
        /// <param name="previousTime">The 'previous' time being tried to register for this fact.</param>
        /// <param name="time">The 'current' time being tried to register for this fact</param>
        internal void MarkAsTrue(int previousTime, int time) {
            // Both levels are appended as given, so the list can hold duplicates and only shrinks
            // on Clear.
            _trueTimes.Add(previousTime);
            _trueTimes.Add(time);
        }

        /// <summary>
        /// Determines whether current fact is true at the given time, that is, whether there is an entry for the given
        /// time in the trues list associated with it.
        /// </summary>
        /// <param name="time">The time instance to be tested with.</param>
        /// <returns><c>true</c> if the current fact is true at the given time, else <c>false</c>.</returns>
        internal bool IsTrueAtTime(int time) {
            // Linear search over every recorded level.
            return _trueTimes.Contains(time);
        }

        /// <summary>
        /// Restores the state of the current node back to that occupied at the time of initial rule parsing.
        /// </summary>
        internal override void Clear() {
            base.Clear();
            _trueTimes.Clear();
            AchievingAction = null;
        }
    }
}
