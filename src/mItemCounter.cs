/*
 * Keeps a running integer total per item ID, which Increment adds to, Create overwrites and Clear
 * empties.
 */
using System.Collections.Generic;

public class mItemCounter {
	private Dictionary<int, int> itemCounterDic;
	public mItemCounter()
	{
		itemCounterDic = new Dictionary<int, int>();

	}
	/// <summary>
	/// An unseen ID starts at value, so Increment(7, 3) then Increment(7, 2) gives 5; GetValue
	/// returns 0 for any ID never stored.
	/// </summary>
	public void Increment(int itemID, int value)
	{
		int mCounter;
		if(itemCounterDic.TryGetValue(itemID, out mCounter))
		{
			itemCounterDic[itemID] += value;
		}
		else
		{
			itemCounterDic[itemID] = value;
		}
	}
	public void Create(int itemID, int value)
	{
		itemCounterDic[itemID] = value;
	}
	public int GetValue(int itemID)
	{
		int mCounter;
		if(itemCounterDic.TryGetValue(itemID, out mCounter))
		{
			return itemCounterDic[itemID];
		}
		else
		{
			return 0;
		}
	}

	public void Clear()
	{
		itemCounterDic.Clear();
	}
	
}
