/*
 * Base of an intrusive singly linked list: each node carries its own Next link, so a node can sit
 * in only one list at a time and adding it to another list rewires that link.
 */
using System;

namespace Peltetra.Core {

    /// <summary>
    /// Defines a node which exposes the basic structure of derived node types to be used in node lists.
    /// </summary>
    [Serializable]
    [System.CLSCompliant(true)]
    public class Node<T> where T : Node<T> {

        /// <summary>
        /// The next node next in the queue.
        /// </summary>
        public T Next;

        internal Node() {
        }

        /// <summary>
        /// Restores the state of the current node back to that occupied at the time
        /// of initial rule parsing.
        /// </summary>
        internal virtual void Clear() {
            Next = default(T);
        }
    }
}
