/*
 * Declares protected description and image fields on an mCMSItem subclass; the empty constructor
 * leaves them at their default null.
 */
using System.Collections.Generic;


public class mLaunderingItem:mCMSItem
{
	#region Private_Members
	protected string shortDesc;
	protected string longDesc;
	protected Dictionary<string,object> multiLingualLongDesc;
	protected Dictionary<string,object> multiLingualShortDesc;
	protected string guiImage;
	#endregion
	#region Constructors
	public mLaunderingItem ()
	{
	}
	#endregion
}
