using System.Collections;
using UnityEngine;

/// <summary>
/// Gesture handling of the iso world. CameraScaleAnimation zooms the world in from afar when the
/// base is shown; a tap on a map tile goes to cIso.TileTapped, and a drag that starts on the
/// selected object moves it (cIso.MoveSelectedObject).
/// </summary>
public class IsoGestureController : MonoBehaviour
{
	private const float START_SCALE = 0.5f;
	private const float SCALE_DURATION = 1.5f;

	private bool isDragging;
	private bool isMovingObject;
	// From the tile the finger took the object by to the object's first tile.
	private int moveOffsetX;
	private int moveOffsetY;

	private void OnEnable()
	{
		FingerGestures.OnTap += FingerGestures_OnTap;
		FingerGestures.OnDragBegin += FingerGestures_OnDragBegin;
		FingerGestures.OnDragMove += FingerGestures_OnDragMove;
		FingerGestures.OnDragEnd += FingerGestures_OnDragEnd;
	}

	private void OnDisable()
	{
		FingerGestures.OnTap -= FingerGestures_OnTap;
		FingerGestures.OnDragBegin -= FingerGestures_OnDragBegin;
		FingerGestures.OnDragMove -= FingerGestures_OnDragMove;
		FingerGestures.OnDragEnd -= FingerGestures_OnDragEnd;
	}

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

	private void FingerGestures_OnTap(Vector2 fingerPos)
	{
		IsoTile tile = TileAt(fingerPos);
		if (tile != null)
		{
			Singleton<cIso>.Instance.TileTapped(tile.x, tile.y);
		}
	}

	private void FingerGestures_OnDragBegin(Vector2 fingerPos, Vector2 startPos)
	{
		IsoTile start = TileAt(startPos);
		IsoObject selected = start == null ? null : Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject;
		isMovingObject = selected != null && Singleton<cIso>.Instance.isoLib.theIsoView.getObjectAt(start.x, start.y) == selected;
		if (isMovingObject)
		{
			moveOffsetX = (int)selected.locationOnMap.x - start.x;
			moveOffsetY = (int)selected.locationOnMap.y - start.y;
			FingerGestures_OnDragMove(fingerPos, fingerPos - startPos);
		}
		if (!isDragging)
		{
			isDragging = true;
			Singleton<cIsoUI>.Instance.Dragging();
		}
	}

	private void FingerGestures_OnDragMove(Vector2 fingerPos, Vector2 delta)
	{
		IsoTile tile = isMovingObject ? TileAt(fingerPos) : null;
		if (tile != null)
		{
			Singleton<cIso>.Instance.MoveSelectedObject(tile.x + moveOffsetX, tile.y + moveOffsetY);
		}
	}

	private void FingerGestures_OnDragEnd(Vector2 fingerPos)
	{
		isDragging = false;
		isMovingObject = false;
		Singleton<cIsoUI>.Instance.DraggingEnd();
	}

	/// <summary>
	/// The map tile under a screen point: through the iso camera into the props layer, where the
	/// tiles lie; null off the map or before the map is built.
	/// </summary>
	private IsoTile TileAt(Vector2 screenPos)
	{
		IsoLib isoLib = Singleton<cIso>.Instance.isoLib;
		if (isoLib == null || gState.world == null)
		{
			return null;
		}
		Vector3 worldPos = gState.world.isoCamera.ScreenCamera.ScreenToWorldPoint(screenPos);
		Vector3 layerPos = isoLib.theIsoView.isoPropsLayer.gameObject.transform.InverseTransformPoint(worldPos);
		return isoLib.theIsoView.theIsoMap.getTileAtPosition(layerPos);
	}
}
