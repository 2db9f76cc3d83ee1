// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget or panel on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect target
	{
		get
		{
			UIRect r = GetComponent<UIWidget>();
			if (r == null) r = GetComponent<UIPanel>();
			return r;
		}
	}

	public float value
	{
		get { UIRect r = target; return r != null ? r.alpha : 1f; }
		set { UIRect r = target; if (r != null) r.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from + (to - from) * factor;
	}
}
