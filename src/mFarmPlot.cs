/*
 * Holds a farm plot's display settings: a pivot map, sprite offsets, a GUI image name, and three
 * image dictionaries for the plain, seeded and wilted looks. The constructor sets nothing, so the
 * dictionaries start at null and must be assigned before they are read.
 */
using System.Collections.Generic;
public class mFarmPlot:mCMSItem
{
	protected List<object> pivotMap;
	protected int spriteOffsetX;
	protected int spriteOffsetY;
	/// <summary>
	/// Each look is a separate nested dictionary kept by reference; no property here chooses one by
	/// the plot's state.
	/// </summary>
	protected Dictionary<string,object> displayImage;
	protected Dictionary<string,object> seededImage;
	protected Dictionary<string,object> wiltedImage;
	protected string guiImage;

    public mFarmPlot()
    {
  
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

	public Dictionary<string, object> DisplayImage {
		get {
			return this.displayImage;
		}
		set {
			displayImage = value;
		}
	}

	public Dictionary<string, object> SeededImage {
		get {
			return this.seededImage;
		}
		set {
			seededImage = value;
		}
	}

	public Dictionary<string, object> WiltedImage {
		get {
			return this.wiltedImage;
		}
		set {
			wiltedImage = value;
		}
	}


}
