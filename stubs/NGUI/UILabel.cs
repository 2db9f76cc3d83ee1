// Stand-in for NGUI's UILabel: a widget that shows a text.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] bool mEncoding = true;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	/// <summary>Whether colour codes such as [ff0000] in the text are read as colours.</summary>
	public bool supportEncoding
	{
		get { return mEncoding; }
		set { mEncoding = value; }
	}
}
