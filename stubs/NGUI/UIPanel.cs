// Stand-in for NGUI's UIPanel: a group of widgets drawn together, with a depth, an alpha and a
// clipping rectangle (SetRect: centre and size) that a scroll view moves through clipOffset.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	[SerializeField] Rect mClipRect = new Rect(0f, 0f, 300f, 200f);

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp(value, 0f, 1f); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	public void SetRect(float x, float y, float width, float height)
	{
		mClipRect = new Rect(x, y, width, height);
	}
}
