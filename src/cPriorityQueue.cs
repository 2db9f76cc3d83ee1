/*
 * A binary min-heap of (priority, string) pairs stored in a List, where a smaller key rises toward
 * index 0. It owns no data of its own. Enqueue, DequeueValue and PeekValue first store the
 * caller's list in priorityHeap, and the helper methods then act on that list. Dequeue, Peek and
 * IsEmpty act on whichever list was stored last, so they need one of the list-taking calls before
 * them; until then priorityHeap is null. Insertion sifts the new item up from the end, and removal
 * moves the last item to the root and sifts it down.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class cPriorityQueue : Singleton<cPriorityQueue>{

	List<KeyValuePair<int,string>> priorityHeap;

	public void Enqueue(int priority,string iconType,List<KeyValuePair<int,string>> desiredPriorityHeap )
	{
		priorityHeap = desiredPriorityHeap;
		Insert (priority, iconType);
	}

	private void Insert( int priority,string iconType)
	{
		KeyValuePair<int,string> item = new KeyValuePair<int,string>( priority, iconType);

		priorityHeap.Add (item);
		// Sift-up starts from the index of the item just appended.
		HeapifyFromEndToBeginning (priorityHeap.Count - 1);
	}
	/// <summary>
	/// Returns the item's final index, or -1 when the position is past the end. Insert ignores this
	/// value.
	/// </summary>
	private int HeapifyFromEndToBeginning(int position)
	{
		if (position >= priorityHeap.Count)
		{
			return -1;
		}

		while (position > 0)
		{
			// Integer division gives the parent index, for example index 4 has parent (4-1)/2 = 1,
			// and index 3 also has parent 1.
			int parentPosition = (position - 1) / 2;
			// Items swap only while the parent's key is strictly larger. Equal keys stay put, so
			// items with the same priority come out in no guaranteed order.
			if (priorityHeap[parentPosition].Key.CompareTo(priorityHeap[position].Key) > 0)
			{
				ExchangeElements(parentPosition, position);
				position = parentPosition;
			}
			else
			{
				break;
			}
		}
		return position;
	}
	private void ExchangeElements(int position1, int position2)
	{
		KeyValuePair<int,string> itemToExchange = priorityHeap[position1];
		priorityHeap[position1] = priorityHeap[position2];
		priorityHeap[position2] = itemToExchange;
	}


	public string DequeueValue(List<KeyValuePair<int,string>> desiredPriorityHeap)
	{
		priorityHeap = desiredPriorityHeap;
		// On an empty heap this logs and returns the Value of the (-1, string.Empty) placeholder
		// pair.
		return Dequeue ().Value;
	}
	public KeyValuePair<int, string> Dequeue()
	{
		if(!IsEmpty){

			KeyValuePair<int,string> item = priorityHeap[0];
			DeleteRoot();
			return item;

		}

		Debug.Log("Priority queue is empty");
		return new KeyValuePair<int,string>(-1,string.Empty);
	}

	private void DeleteRoot()
	{
		// With zero or one item, clearing the list is the whole removal, and no sift is needed.
		if (priorityHeap.Count <= 1)
		{
			priorityHeap.Clear ();
			return;
		}
		// The last item overwrites the root and is then removed from the end, which keeps the list
		// contiguous before the sift-down.
		priorityHeap[0] = priorityHeap[priorityHeap.Count - 1];
		priorityHeap.RemoveAt(priorityHeap.Count - 1);
		HeapifyFromBeginningToEnd(0);
	}

	private void HeapifyFromBeginningToEnd(int position)
	{
		if (position >= priorityHeap.Count)
		{
			return;
		}

		while (true)
		{

			int positionWithMinValue = position;
			// Children of index i are 2i+1 and 2i+2, so index 0 has children 1 and 2, and index 1
			// has children 3 and 4.
			int leftChildPosition = 2 * position + 1;
			int rightChildPosition = 2 * position + 2;

			if (leftChildPosition < priorityHeap.Count)
			{
				// The left child is tested first, so when both children tie and are smaller than
				// the node, the left one is chosen.
				if ((priorityHeap[positionWithMinValue].Key).CompareTo(priorityHeap[leftChildPosition].Key) > 0)
				{
					positionWithMinValue = leftChildPosition;
				}
			}
			if (rightChildPosition < priorityHeap.Count)
			{
				if ((priorityHeap[positionWithMinValue].Key).CompareTo(priorityHeap[rightChildPosition].Key) > 0)
				{
					positionWithMinValue = rightChildPosition;
				}
			}
			// The loop stops once the node is no larger than either child, or has no children.
			if (positionWithMinValue != position)
			{
				ExchangeElements(positionWithMinValue, position);
				position = positionWithMinValue;
			}
			else
			{
				break;
			}
		}
	}

	public string PeekValue(List<KeyValuePair<int,string>> desiredPriorityHeap)
	{
		priorityHeap = desiredPriorityHeap;
		return Peek ().Value;
	}

	/// <summary>
	/// Returns the root without removing it. On an empty heap it logs and returns (-1,
	/// string.Empty).
	/// </summary>
	public KeyValuePair<int, string> Peek()
	{
		if(!IsEmpty)
		{
			return priorityHeap[0];
		}

		Debug.Log("Priority queue is empty");
		return new KeyValuePair<int,string>(-1,string.Empty);
	}

	public bool IsEmpty
	{
		get
		{
			return priorityHeap.Count == 0;
		}
	}
}
