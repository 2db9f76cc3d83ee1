/*
 * Holds a ground tile's settings: a water placement flag, a pivot map, sprite offsets, one world
 * image name, a GUI image name and a themed flag. All are unchecked get/set properties over fields
 * that the empty constructor leaves at 0, false or null.
 */
using System.Collections.Generic;
public class mGround:mCMSItem
{
	protected bool isAllowedOnWater;
	protected List<object> pivotMap;
	protected int spriteOffsetX;
	protected int spriteOffsetY;
	protected string worldImage1;
	protected string guiImage;
	/// <summary>
	/// Stored only; nothing in this class reacts to the themed flag.
	/// </summary>
	protected bool isThemedItem;

    public mGround()
    {
	  

    }
    

	public bool IsAllowedOnWater {
		get {
			return this.isAllowedOnWater;
		}
		set {
			isAllowedOnWater = value;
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

	public string WorldImage1 {
		get {
			return this.worldImage1;
		}
		set {
			worldImage1 = value;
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

	public bool IsThemedItem {
		get {
			return this.isThemedItem;
		}
		set {
			isThemedItem = value;
		}
	}
}
