/*
 * Holds one news feed entry as a plain mutable record in which every field has a public getter and
 * setter. RawNews can keep the source dictionary alongside the extracted values. The constructor
 * sets every field through its property, so logic added to a setter also runs at construction.
 */
using UnityEngine;
using System.Collections.Generic;

public class mNewsFeed
{
	#region Private_Members
	protected string newsID;
	protected string opponenetName;
	protected string defenderName;
	protected string facebookID;
	
	protected bool cropRaized;
	protected bool estateVandalized;	
	protected bool isRead;
	protected bool isShown;
	
	protected int newsCategory;
	protected int timeStamp;
	protected int rewardAmount;	
	
	protected Dictionary<string, object> rawNews;
	#endregion
	#region Constructors
	
	public mNewsFeed ()
	{
		OpponenetName=null;
		DefenderName=null;
		FacebookID=null;
		NewsID=null;
		
		CropRaized=false;
		EstateVandalized=false;
		IsRead =  false;
		IsShown = false; 
		
		// Starts at -1 rather than 0, so an entry whose category was never assigned differs from
		// category 0.
		NewsCategory = -1;
		TimeStamp = 0;
		RewardAmount=0;
		
		RawNews = null;
	}
	
	#endregion
	
	#region Public_Properties
	public string OpponenetName {
		get {
			return opponenetName;
		}
		set {
			opponenetName = value;
		}
	}
	
	public string DefenderName {
		get {
			return defenderName;
		}
		set {
			defenderName = value;
		}
	}
	
	
	public string NewsID {
		get {
			return newsID;
		}
		set {
			newsID = value;
		}
	}	
	
	public bool CropRaized {
		get {
			return cropRaized;
		}
		set {
			cropRaized = value;
		}
	}
	
	public bool EstateVandalized {
		get {
			return estateVandalized;
		}
		set {
			estateVandalized = value;
		}
	}
	
	public bool IsRead {
		get {
			return isRead;
		}
		set {
			isRead = value;
		}
	}
	
	
	public bool IsShown {
		get {
			return isShown;
		}
		set {
			isShown = value;
		}
	}
	
	public string FacebookID {
		get {
			return facebookID;
		}
		set {
			facebookID = value;
		}
	}
	
	public int NewsCategory {
		get {
			return newsCategory;
		}
		set {
			newsCategory = value;
		}
	}
	
	public int RewardAmount {
		get {
			return rewardAmount;
		}
		set {
			rewardAmount = value;
		}
	}
	
	public int TimeStamp {
		get {
			return timeStamp;
		}
		set {
			timeStamp = value;
		}
	}
	
	public Dictionary<string, object> RawNews {
		get {
			return rawNews;
		}
		set {
			rawNews = value;
		}
	}
	#endregion
}
