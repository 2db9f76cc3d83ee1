// Stand-in for NGUI's UIScrollView: moves the content of its panel. Nothing is dragged here; the
// view keeps the position it started at and ResetPosition returns to it.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

	[SerializeField] bool mStartKept;
	[SerializeField] Vector3 mStartPosition;
	[SerializeField] Vector2 mStartClipOffset;

	void Awake()
	{
		KeepStart();
	}

	void KeepStart()
	{
		if (mStartKept) return;
		mStartKept = true;
		mStartPosition = transform.localPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) mStartClipOffset = panel.clipOffset;
	}

	/// <summary>Moves the content back to where the view started.</summary>
	public void ResetPosition()
	{
		KeepStart();
		transform.localPosition = mStartPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset = mStartClipOffset;
	}
}
