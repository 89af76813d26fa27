/*
 * A graph node wraps one action and counts how many of its precondition facts have been reached;
 * the planner adds it to an action layer once the count equals the precondition count, and sums
 * the layers that reached them into Difficulty to rank competing achievers.
 */
using System;

namespace Peltetra.Core {
    /// <summary>
    /// Encapsulates a relaxed planning graph's layer node object to be used by <see cref="RelaxedPlanner"/>. 
    /// </summary>
    [Serializable]
    internal sealed class ActionLayerNode : LayerNode<ActionLayerNode> {
        /// <summary>
        /// The action managed by the current layer node.
        /// </summary>
        internal Action Action;

        /// <summary>
        /// The number of action preconditions reached so far.
        /// </summary>
        internal int ReachedPreconditionsCount;

        /// <summary>
        /// The difficulty of reaching the action.
        /// </summary>
        internal int Difficulty;

        internal ActionLayerNode(Action action) {
            this.Action = action;
        }

        internal ActionLayerNode(int layerIndex, Action action) {
            LayerIndex = layerIndex;
            this.Action = action;
        }

        /// <summary>
        /// Restores the state of the current node back to that occupied at the time
        /// of initial rule parsing.
        /// </summary>
        internal override void Clear() {
            // Precondition-free actions keep their layer index 0 and their Next link, because the
            // planner chains them once and reuses that chain as the start of action layer 0 in
            // every run.
            if (Action.Preconditions.Length == 0) {
                return;
            }

            base.Clear();
            ReachedPreconditionsCount = 0;
            Difficulty = 0;
        }
    }
}
