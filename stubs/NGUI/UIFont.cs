// Stand-in for NGUI's UIFont: a font that labels draw with; it may hand on to a replacement font.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	[SerializeField] UIFont mReplacement;
	[SerializeField] Material mMaterial;

	public UIFont replacement
	{
		get { return mReplacement; }
		set { mReplacement = (value == this) ? null : value; }
	}

	public Material material
	{
		get { return mReplacement != null ? mReplacement.material : mMaterial; }
		set { if (mReplacement != null) mReplacement.material = value; else mMaterial = value; }
	}
}
