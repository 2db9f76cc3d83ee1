using System.Collections;
using UnityEngine;

/// <summary>
/// Gesture handling of the iso world. CameraScaleAnimation zooms the world in from afar when the
/// base is shown; a tap on a map tile goes to cIso.TileTapped.
/// </summary>
public class IsoGestureController : MonoBehaviour
{
	private const float START_SCALE = 0.5f;
	private const float SCALE_DURATION = 1.5f;

	/// <summary>
	/// Zooms the iso view from START_SCALE to its normal size, then calls onComplete (which may be
	/// null).
	/// </summary>
	public void CameraScaleAnimation(System.Action onComplete)
	{
		StartCoroutine(ScaleCamera(onComplete));
	}

	private IEnumerator ScaleCamera(System.Action onComplete)
	{
		Transform isoView = (gState.world != null && gState.world.isoView != null) ? gState.world.isoView.transform : null;
		float elapsed = 0f;
		while (elapsed < SCALE_DURATION)
		{
			if (isoView != null)
			{
				float scale = Mathf.Lerp(START_SCALE, 1f, elapsed / SCALE_DURATION);
				isoView.localScale = new Vector3(scale, scale, 1f);
			}
			yield return null;
			elapsed += Time.deltaTime;
		}
		if (isoView != null)
		{
			isoView.localScale = Vector3.one;
		}
		if (onComplete != null)
		{
			onComplete();
		}
	}
}
