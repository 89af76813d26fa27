/*
 * A planning graph layer is a node list with an index, chained to older layers through Next so the
 * newest layer reaches all earlier ones. Its Add admits only nodes still at index -1 and stamps
 * them with this layer's index, so each node joins exactly one layer per graph build and the
 * return value tells whether it was new.
 */
using System;

namespace Peltetra.Core {

    /// <summary>
    /// Encapsulates a relaxed planning graph's layer object to be used by <see cref="RelaxedPlanner"/>. 
    /// </summary>
    [Serializable]
    internal sealed class Layer<T> : NodeList<T> where T : LayerNode<T> {
        internal const int NoIndex = -1;

        /// <summary>
        /// The index of the layer at this level in the hierarchy, or <c><see cref="NoIndex">-1</see></c>
        /// if it doesn't participate on a hierarchy.
        /// </summary>
        internal int Index;

        /// <summary>
        /// The next layer in the hierarchy to the right or <c>null</c>.
        /// </summary>
        internal Layer<T> Next;

        /// <summary>
        /// The default constructor leaves Index at 0, which the planner uses for its first fact and
        /// action layers.
        /// </summary>
        internal Layer() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Layer&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="index">The 0-based per-planning-graph index of the new layer</param>
        internal Layer(int index) {
            Index = index;
        }

        /// <summary>
        /// Adds a nodes list node to the current layer's node list if it isn't directly used on it.
        /// </summary>
        /// <param name="node">The node to be attempted to be added to the layer.</param>
        /// <returns><c>True</c> if the node was added to the node list, otherwise <c>False</c>.</returns>
        internal override bool Add(T node) {
            bool doesntBelongHere = node.LayerIndex == NoIndex;
            if (doesntBelongHere) {
                base.Add(node);
                node.LayerIndex = Index;
            }
            return doesntBelongHere;
        }
    }
}
