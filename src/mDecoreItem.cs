/*
 * Holds a decoration's settings: a linked crop item id, defense, reputation, sprite offsets, a
 * pivot map, placement flags for water and overlap, and a dev string, all as unchecked get/set
 * properties.
 */
using UnityEngine;
using System.Collections.Generic;
public class mDecoreItem:mCMSItem{

	/// <summary>
	/// An id of 0 is what the constructor assigns, so 0 here cannot be told apart from an unset
	/// link by this class alone.
	/// </summary>
	protected int cropItemID;
	protected int defense;
	protected int reputation;
	protected int spriteOffsetX;
	protected int spriteOffsetY;
	protected List<object> pivotMap ;
	protected bool isAllowedOnWater;
    protected bool isOverlapAllowed;
    protected string devString;

    /// <summary>
    /// Resets every member to zero, false or null through its property; these match the defaults
    /// the fields already have, so a new instance is in the same state either way.
    /// </summary>
    public mDecoreItem() { 

	    CropItemID                     =0;
        Defense                        =0;
	    Reputation                     =0;
        SpriteOffsetX                  =0;
        SpriteOffsetY                  =0;
        IsAllowedOnWater               =false;
        IsOverlapAllowed               =false;
	    DevString                      =null;
        PivotMap                       =null;
	}

	public int CropItemID {
		get {
			return this.cropItemID;
		}
		set {
			cropItemID = value;
		}
	}

    public List<object> PivotMap {
		get {
			return this.pivotMap;
		}
		set {
			pivotMap = value;
		}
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

	public bool IsAllowedOnWater {
		get {
			return this.isAllowedOnWater;
		}
		set {
			isAllowedOnWater = value;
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

	public string DevString {
		get {
			return this.devString;
		}
		set {
			devString = value;
		}
	}

}
