// Stand-in for NGUI's UIBasicSprite: the base of sprites and textures, with a fill amount and a flip.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected Flip mFlip = Flip.Nothing;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp(value, 0f, 1f); }
	}

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}
}
