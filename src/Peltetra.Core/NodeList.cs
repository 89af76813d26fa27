/*
 * Keeps the head and tail of a chain threaded through the nodes' own Next fields.
 */
using System;

namespace Peltetra.Core {

    /// <summary>
    /// Defines a list of nodes using a linked list implementation.
    /// </summary>
    [Serializable]
    internal class NodeList<T> where T : Node<T> {

        public T FirstNode;
        public T LastNode;

        internal NodeList() {
        }

        /// <summary>
        /// Adds a node to the list as its new tail node.
        /// </summary>
        /// <param name="node">A node to be added to the list.</param>
        internal virtual bool Add(T node) {
            // Add never clears the new node's Next, so a node that still links elsewhere drags
            // that chain along; callers reset Next where it matters.
            if (FirstNode == null) {
                FirstNode = node;
            } else {
                LastNode.Next = node;
            }

            LastNode = node;

            return true;
        }

        /// <summary>
        /// Tells whether the node is linked in the list, walking it from its first node.
        /// </summary>
        /// <param name="node">A node to look for.</param>
        internal bool Contains(T node) {
            for (T listNode = FirstNode; listNode != null; listNode = listNode.Next) {
                if (listNode == node) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Restores the state of the current layer to its initial state by releasing all references to node objects
        /// contained by it.
        /// </summary>
        internal void Clear() {
            // Only the ends are dropped; the nodes keep their Next links.
            FirstNode = default(T);
            LastNode = default(T);
        }
    }
}
