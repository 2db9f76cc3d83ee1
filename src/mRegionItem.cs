using UnityEngine;

/// <summary>
/// A content item that adds only a region id to mCMSItem. It starts at 0 until it is assigned.
/// </summary>
public class mRegionItem:mCMSItem {	
	protected int regionID;
		
	public mRegionItem()
	{
		RegionID = 0;
	}	
	/// <summary>
	/// Gets the RegionID
	/// </summary>
	/// <value>The RegionID.</value>
	public int RegionID
	{
		get
		{
			return regionID;
		}
			
		set
		{
			regionID = value;
		}
	}
}
