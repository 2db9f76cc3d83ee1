/*
 * Holds the active sale read from the server's store response. The constructor reads the localized
 * name and description tables and the two image names, and asks cWebTextureUpdates to load each
 * image from cache. The sale ID and the start and end times come later from UpdateSalesItemData,
 * which cInappHelper.LoadInAppData calls right after construction. Until then salesID is empty and
 * the times are zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class mSalesItem 
{
	private string					salesID;
	private int						startTime;
	private int						endTime;
	/// <summary>
	/// RemainingTime and EnableSale have setters. The constructor sets EnableSale to false and
	/// leaves RemainingTime at zero.
	/// </summary>
	private int						remainingTime;
	private bool					enableSale;
	
	// Localized names
	private Dictionary<string, object>		localizedSaleNameDictionary;
	private Dictionary<string, object>		localizedSaleDescriptionDictionary;
	
	// Data for hud
	private string					characterImageName;
	private string					hudImageName;
	
	public string SalesID
	{
		get { return this.salesID; }
	}
	
	public int StartTime
	{
		get { return this.startTime; }
	}
	
	public int EndTime
	{
		get { return this.endTime; }
	}
	
	public int RemainingTime
	{
		get { return this.remainingTime; }
		set { this.remainingTime = value; }
	}
	
	public bool EnableSale
	{
		get { return this.enableSale; }
		set { this.enableSale = value; }
	}
	
	public Dictionary<string, object> LocalizedSaleNameDictionary
	{
		get { return this.localizedSaleNameDictionary; }
	}
	
	public Dictionary<string, object> LocalizedSaleDescriptionDictionary
	{
		get { return this.localizedSaleDescriptionDictionary; }
	}
	
	public string CharacterImageName
	{
		get { return this.characterImageName; }
	}
	
	public string HudImageName
	{
		get { return this.hudImageName; }
	}
	
	public mSalesItem (Dictionary<string, object>	dict)
	{
		salesID						= string.Empty;
		enableSale					= false;
		
		localizedSaleNameDictionary	= GenericHelper.GetDictionary("i3434", dict);
		localizedSaleDescriptionDictionary	= GenericHelper.GetDictionary("i3435", dict);
		
		characterImageName 			= GenericHelper.GetString("i3353", dict);
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache (characterImageName);
		
		hudImageName	  			= GenericHelper.GetString("i3354", dict);
		Singleton<cWebTextureUpdates>.Instance.SearchTextureAndLoadFromCache (hudImageName);
	}
	
	/// <summary>
	/// Only the ID and the start and end times are overwritten. The tables and image names set at
	/// construction are kept.
	/// </summary>
	public void UpdateSalesItemData(Dictionary<string, object> dict)
	{
		salesID						= GenericHelper.GetString("i3351", dict);
		startTime					= GenericHelper.GetInt("i5011", dict);
		endTime						= GenericHelper.GetInt("i5012", dict);
	}
} // END
