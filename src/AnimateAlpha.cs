using UnityEngine;
using DG.Tweening;

/// <summary>
/// Fades the widget on this object in from transparent to opaque, e.g. the screen fader that
/// covers the world while it is rebuilt.
/// </summary>
public class AnimateAlpha : MonoBehaviour
{
	public float duration = 0.5f;

	/// <summary>
	/// Starts after delay seconds; onComplete runs once the widget is fully opaque.
	/// </summary>
	public void FadeIn(float delay, TweenCallback onComplete)
	{
		UIWidget widget = GetComponent<UIWidget>();
		NGUITools.SetActive(gameObject, true);

		float alpha = 0f;
		if (widget != null)
		{
			widget.alpha = alpha;
		}

		DOTween.To(() => alpha, value => {
			alpha = value;
			if (widget != null)
			{
				widget.alpha = value;
			}
		}, 1f, duration).SetDelay(delay).OnComplete(onComplete).Play();
	}
}
