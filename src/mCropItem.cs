/*
 * Holds a crop's settings as plain properties over protected fields: income, maturity and wilt
 * times, experience, a pivot map, a GUI image name, sprite offsets and three world image names.
 * The constructor fills nothing, so numbers start at 0 and strings and the list start at null
 * until a caller sets them.
 */
using UnityEngine;
using System.Collections.Generic;

public class mCropItem:mCMSItem
{
	protected int income;
	protected int maturityTime;
	protected int wiltTime;
	protected int experience;
	protected List<object> pivotMap;
	protected string guiImage;
	protected int spriteOffsetX;
	protected int spriteOffsetY;
	/// <summary>
	/// Three world image names are held side by side; no code here picks one of them.
	/// </summary>
	protected string worldImage1;
	protected string worldImage2;
	protected string worldImage3;

	/// <summary>
	/// Takes no dictionary, unlike mCrate, so every value must be assigned through the properties
	/// after construction.
	/// </summary>
	public mCropItem()
	{

	}


	public int Income {
		get {
			return this.income;
		}
		set {
			income = value;
		}
	}

	public int MaturityTime {
		get {
			return this.maturityTime;
		}
		set {
			maturityTime = value;
		}
	}

	public int WiltTime {
		get {
			return this.wiltTime;
		}
		set {
			wiltTime = value;
		}
	}

	public int Experience {
		get {
			return this.experience;
		}
		set {
			experience = value;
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

	public string GuiImage {
		get {
			return this.guiImage;
		}
		set {
			guiImage = value;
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

	public string WorldImage2 {
		get {
			return this.worldImage2;
		}
		set {
			worldImage2 = value;
		}
	}

	public string WorldImage3 {
		get {
			return this.worldImage3;
		}
		set {
			worldImage3 = value;
		}
	}

}
