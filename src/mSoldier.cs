using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Display and localisation data for a soldier unit. The empty constructor leaves every string and
/// dictionary null until the loader fills them.
/// </summary>
public class mSoldier:mCMSItem 
{
	protected string shortDesc;
	protected string longDesc;
	/// <summary>
	/// These are keyed dictionaries for other languages, kept next to the plain short and long
	/// descriptions. Callers choose which one to show.
	/// </summary>
	protected Dictionary<string, object> multiLingualLongDesc;
	protected Dictionary<string, object> multiLingualShortDesc;
	protected string guiImage;
	protected string guiImageDisabled;
	protected string spriteSheet;
	protected string animationFile;
	
	public mSoldier()
	{
		
	}
	/// <summary>
	/// Gets or sets the short desc.
	/// </summary>
	/// <value>The short desc.</value>
	public string ShortDesc
	{
		get
		{
			return shortDesc;
		}
		set
		{
			shortDesc = value;
		}
	}

	/// <summary>
	/// Gets or sets the long desc.
	/// </summary>
	/// <value>The long desc.</value>
	public string LongDesc
	{
		get
		{
			return longDesc;
		}
		set
		{
			longDesc = value;
		}
	}

	/// <summary>
	/// Gets or sets the multi lingual long desc.
	/// </summary>
	/// <value>The multi lingual long desc.</value>
	public Dictionary<string, object> MultiLingualLongDesc
	{
		get
		{
			return multiLingualLongDesc;
		}
		set
		{
			multiLingualLongDesc = value;
		}
	}

	/// <summary>
	/// Gets or sets the multi lingual short desc.
	/// </summary>
	/// <value>The multi lingual short desc.</value>
	public Dictionary<string, object> MultiLingualShortDesc
	{
		get
		{
			return multiLingualShortDesc;
		}
		set
		{
			multiLingualShortDesc = value;
		}
	}

	/// <summary>
	/// Gets or sets the gui image.
	/// </summary>
	/// <value>The gui image.</value>
	public string GuiImage
	{
		get
		{
			return guiImage;
		}
		set
		{
			guiImage = value;
		}
	}

	/// <summary>
	/// Gets or sets the gui image disabled.
	/// </summary>
	/// <value>The gui image disabled.</value>
	public string GuiImageDisabled
	{
		get
		{
			return guiImageDisabled;
		}
		set
		{
			guiImageDisabled = value;
		}
	}

	/// <summary>
	/// Gets or sets the sprite sheet.
	/// </summary>
	/// <value>The sprite sheet.</value>
	public string SpriteSheet
	{
		get
		{
			return spriteSheet;
		}
		set
		{
			spriteSheet = value;
		}
	}

	/// <summary>
	/// Gets or sets the animation file.
	/// </summary>
	/// <value>The animation file.</value>
	public string AnimationFile
	{
		get
		{
			return animationFile;
		}
		set
		{
			animationFile = value;
		}
	}
}
