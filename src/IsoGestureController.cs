using System.Collections;
using UnityEngine;

/// <summary>
/// Turns gestures on the iso world into map actions: taps select or place on a tile, drags scroll
/// the map. CameraScaleAnimation zooms the world in from afar when the base is shown.
/// </summary>
public class IsoGestureController : MonoBehaviour
{
	private const float START_SCALE = 0.5f;
	private const float SCALE_DURATION = 1.5f;

	private bool isDragging;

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

	/// <summary>
	/// A tap on the map tile (x, y).
	/// </summary>
	public void TapOnTile(int x, int y)
	{
		Singleton<cIso>.Instance.TileTapped(x, y);
	}

	public void DragBegin()
	{
		if (!isDragging)
		{
			isDragging = true;
			Singleton<cIsoUI>.Instance.Dragging();
		}
	}

	public void DragEnd()
	{
		isDragging = false;
		Singleton<cIsoUI>.Instance.DraggingEnd();
	}
}
