/*
 * Makes an icon's sprite bob 8 local units down and back up in an endlessly looping DOTween
 * sequence, holding still for a given delay after each bob. The sequence is stored on the icon, so
 * a restart can clear the old one first.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class IconAnimator
{
	public void StartAnimation(float delay, mIsoIcon icon)
	{
		Transform iconTransform = icon.IconSprite.gameObject.transform;
		if (icon.AnimationSequence != null)
		{
			// Rewinding before killing puts the sprite back at its rest position, so the new bob
			// starts from there and not from a point partway through.
			icon.AnimationSequence.Rewind();
			icon.AnimationSequence.Kill();
		}

		Vector3 localPosition = iconTransform.localPosition;
		Vector3 localPos = new Vector3(localPosition.x, localPosition.y - 8, localPosition.z);
		float time = 0.45f;

		// A loop count of -1 repeats the sequence forever, until it is killed.
		icon.AnimationSequence = DOTween.Sequence().SetLoops(-1);
		TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions> upTweener =
						DOTween.To(() => iconTransform.localPosition,
							(Vector3 p) =>
							{
								iconTransform.localPosition = p;
							},
							localPos,
							time)
						.SetEase(Ease.Linear);

		TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions> downTweener =
						DOTween.To(() => iconTransform.localPosition,
							(Vector3 p) =>
							{
								iconTransform.localPosition = p;
							},
							localPosition,
							time)
						.SetEase(Ease.Linear);

		upTweener.Pause ();
		downTweener.Pause ();

		icon.AnimationSequence.Append (upTweener);
		icon.AnimationSequence.Append (downTweener);
		// The delay follows each down-and-up pass. For example, a delay of 1 gives a cycle of 0.45
		// + 0.45 + 1 = 1.9 seconds.
		icon.AnimationSequence.AppendInterval (delay);

		icon.AnimationSequence.Play ();
	}

	/// <summary>
	/// Killing without rewinding leaves the sprite wherever the bob had reached.
	/// </summary>
	public void StopAnimation(Sequence upDownSequence)
	{
		if (upDownSequence != null)
			upDownSequence.Kill();
	}
}
