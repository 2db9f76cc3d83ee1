// Stand-in for NGUI's UIProgressBar: a value from 0 to 1, snapped to numberOfSteps when that is
// above 1. A change runs onChange with UIProgressBar.current set to it; as in NGUI, the bar reports
// its value once when it starts.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	/// <summary>The bar whose onChange list is running.</summary>
	public static UIProgressBar current;

	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float mValue = 1f;
	[SerializeField] float mAlpha = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return (float)System.Math.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float before = this.value;
			mValue = Mathf.Clamp(value, 0f, 1f);
			if (before == this.value) return;

			UIProgressBar prev = current;
			current = this;
			try
			{
				EventDelegate.Execute(onChange);
			}
			finally
			{
				current = prev;
			}
		}
	}

	protected void Start()
	{
		if (current != null) return;
		current = this;
		try
		{
			EventDelegate.Execute(onChange);
		}
		finally
		{
			current = null;
		}
	}

	/// <summary>The alpha of the bar's widgets (its background, foreground and thumb).</summary>
	public float alpha
	{
		get { return mAlpha; }
		set
		{
			mAlpha = Mathf.Clamp(value, 0f, 1f);
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.alpha = mAlpha;
		}
	}
}
