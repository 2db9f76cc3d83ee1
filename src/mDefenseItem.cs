/*
 * Holds a defense item's settings and counters: defense and reputation values, sprite offsets, a
 * timestamp, owned and maximum counts, placement and spawn flags, a pirated flag, and GUI and dev
 * strings. Every property is an unchecked get/set pair and the constructor sets nothing, so fields
 * start at 0, false or null.
 */
using UnityEngine;
public class mDefenseItem:mCMSItem
{
	protected int defense;
	protected int reputation;
	protected int spriteOffsetX;
	protected int spriteOffsetY;
	/// <summary>
	/// Stored as an int; this class fixes no unit or starting point for it.
	/// </summary>
	protected int timeStamp;
	/// <summary>
	/// ownedCount and maxCount are stored independently; no property here keeps ownedCount at or
	/// below maxCount.
	/// </summary>
	protected int ownedCount;
	protected int maxCount;
	protected bool isAllowedOnWater;
	/// <summary>
	/// The isSpwanable spelling is shared with the IsSpwanable property, so renaming one means
	/// renaming the other and its callers.
	/// </summary>
	protected bool isSpwanable;
	protected bool isOverlapAllowed;
	protected bool isPirated;
	protected string guiImage;
	protected string devString;

    public mDefenseItem()
    {
	  
	}

	public int Defense {
		get {
			return this.defense;
		}
		set {
			defense = value;
		}
	}
	
	public int Reputation {
		get {
			return this.reputation;
		}
		set {
			reputation = value;
		}
	}
	
	public int SpriteOffsetX {
		get {
			return this.spriteOffsetX;
		}
		set {
			spriteOffsetX = value;
		}
	}
	
	public int SpriteOffsetY {
		get {
			return this.spriteOffsetY;
		}
		set {
			spriteOffsetY = value;
		}
	}
	
	public int TimeStamp {
		get {
			return this.timeStamp;
		}
		set {
			timeStamp = value;
		}
	}
	
	public int OwnedCount {
		get {
			return this.ownedCount;
		}
		set {
			ownedCount = value;
		}
	}
	
	public int MaxCount {
		get {
			return this.maxCount;
		}
		set {
			maxCount = value;
		}
	}
	
	public bool IsAllowedOnWater {
		get {
			return this.isAllowedOnWater;
		}
		set {
			isAllowedOnWater = value;
		}
	}
	
	public bool IsSpwanable {
		get {
			return this.isSpwanable;
		}
		set {
			isSpwanable = value;
		}
	}
	
	public bool IsOverlapAllowed {
		get {
			return this.isOverlapAllowed;
		}
		set {
			isOverlapAllowed = value;
		}
	}
	
	public bool IsPirated {
		get {
			return this.isPirated;
		}
		set {
			isPirated = value;
		}
	}
	
	public string GuiImage {
		get {
			return this.guiImage;
		}
		set {
			guiImage = value;
		}
	}
	
	public string DevString {
		get {
			return this.devString;
		}
		set {
			devString = value;
		}
	}
}
