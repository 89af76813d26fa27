/*
 * Keeps a binary min-heap of nodes in an array, ordered by CompareTo. Each node stores its own
 * array index, so Update can re-sift a node in place without searching for it. Nodes maps each
 * open state to its node and is kept in step by Enqueue and Dequeue. Callers must check Count
 * before calling Dequeue.
 */
using System;
using System.Collections.Generic;

namespace Peltetra.Searching
{
	[Serializable]
	internal sealed class BestFirstQueue<T, N> where N : BestFirstNode<T, N>
	{
		private N[] _heap;
		internal IDictionary<T, N> Nodes;
		internal int Count;

		internal BestFirstQueue(IEqualityComparer<T> equalityComparer)
		{
			// Starts with room for 10 nodes and doubles when full.
			_heap = new N[10];
			Nodes = new Dictionary<T, N>(equalityComparer);
		}

		private void HeapifyUpFrom(N node)
		{
			int index = node.Index;
			bool done = index == 0;
			while (!done)
			{
				// The children of slot i sit at 2i+1 and 2i+2, so slot 5 has its parent at 2.
				int parentIndex = (index - 1) / 2;
				N parent = _heap[parentIndex];
				// Stops once the node is not smaller than its parent, so ties do not move up.
				done = node.CompareTo(parent) >= 0;
				if (!done)
				{
					_heap[index] = parent;
					parent.Index = index;
					_heap[parentIndex] = node;
					index = parentIndex;
					done = index == 0;
				}
			}
			node.Index = index;
		}

		private void HeapifyDownFrom(N node)
		{
			int smallestIndex = node.Index;
			bool done = false;
			do
			{
				int currentIndex = smallestIndex;
				int doubledIndex = currentIndex * 2;
				int leftIndex = doubledIndex + 1;
				int rightIndex = doubledIndex + 2;
				if (leftIndex < Count && _heap[smallestIndex].CompareTo(_heap[leftIndex]) > 0)
				{
					smallestIndex = leftIndex;
				}
				if (rightIndex < Count && _heap[smallestIndex].CompareTo(_heap[rightIndex]) > 0)
				{
					smallestIndex = rightIndex;
				}
				done = smallestIndex == currentIndex;
				if (!done)
				{
					N smallest = _heap[smallestIndex];
					N current = _heap[currentIndex];
					_heap[smallestIndex] = current;
					current.Index = smallestIndex;
					_heap[currentIndex] = smallest;
					smallest.Index = currentIndex;
				}
			}
			while (!done);
		}

		/// <summary>
		/// A sift up only lowers Index. If Index did not drop, the cost may have risen, so a sift
		/// down follows.
		/// </summary>
		internal void Update(N node)
		{
			int index = node.Index;
			HeapifyUpFrom(node);
			if (node.Index >= index)
			{
				HeapifyDownFrom(node);
			}
		}

		internal void Enqueue(N node)
		{
			node.Index = Count;
			int capacity = _heap.Length;
			// A full array is copied into one twice its size, for example 10 slots into 20.
			if (Count == capacity)
			{
				N[] newHeap = new N[capacity * 2];
				Array.Copy(_heap, 0, newHeap, 0, capacity);
				_heap = newHeap;
			}
			_heap[Count++] = node;
			// Dictionary.Add throws on a state that is already open, which is why Search updates
			// existing nodes instead of enqueueing them again.
			Nodes.Add(node.State, node);
			HeapifyUpFrom(node);
		}

		internal N Dequeue()
		{
			N result = _heap[0];
			Nodes.Remove(result.State);
			int lastIndex = --Count;
			N last = _heap[lastIndex];
			_heap[0] = last;
			last.Index = 0;
			// When only one node remains, it is both result and last; the slot is cleared, and
			// with Count at 0 the sift down makes no comparisons.
			_heap[lastIndex] = null;
			HeapifyDownFrom(last);
			return result;
		}
	}
}
