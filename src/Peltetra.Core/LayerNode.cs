/*
 * Adds a layer index to list nodes; -1 means the node has not yet joined a layer in the current
 * graph, and Layer.Add relies on that value to admit each node only once and stamp it with its
 * first layer.
 */
using System;

namespace Peltetra.Core {
    /// <summary>
    /// Encapsulates a relaxed planning graph's abstract layer node object to be used by <see cref="RelaxedPlanner"/>. 
    /// </summary>
    [Serializable]
    internal abstract class LayerNode<T> : Node<T> where T : LayerNode<T> {
        /// <summary>
        /// The 0-based index of the layer on which the current node participates, or <c>-1</c>.
        /// </summary>
        internal int LayerIndex;

        internal LayerNode() {
            LayerIndex = Layer<T>.NoIndex;
        }

        /// <summary>
        /// Restores the state of the current node back to that occupied at the time
        /// of initial rule parsing.
        /// </summary>
        internal override void Clear() {
            base.Clear();
            LayerIndex = Layer<T>.NoIndex;
        }
    }
}
