// Stand-in for NGUI's NGUIMath: the bounds that the widgets under an object cover.
using UnityEngine;

public static class NGUIMath
{
	/// <summary>Where a pivot sits in a widget's rectangle: (0,0) bottom left, (1,1) top right.</summary>
	internal static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		float x = (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.BottomLeft) ? 0f :
			(pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.BottomRight) ? 1f : 0.5f;
		float y = (pv == UIWidget.Pivot.Bottom || pv == UIWidget.Pivot.BottomLeft || pv == UIWidget.Pivot.BottomRight) ? 0f :
			(pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.TopRight) ? 1f : 0.5f;
		return new Vector2(x, y);
	}

	/// <summary>The bounds of the active widgets under trans in the space of relativeTo (null: the world).
	/// Rotation is not taken into account. Empty bounds at trans when there is no widget.</summary>
	internal static Bounds CalculateBounds(Transform trans, Transform relativeTo)
	{
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			Vector2 po = GetPivotOffset(w.pivot);
			float x0 = -po.x * w.width, y0 = -po.y * w.height;
			Vector3 a = ToSpace(w.transform, relativeTo, new Vector3(x0, y0, 0f));
			Vector3 b = ToSpace(w.transform, relativeTo, new Vector3(x0 + w.width, y0 + w.height, 0f));
			if (!any) { min = a; max = a; any = true; }
			min = Min(Min(min, a), b);
			max = Max(Max(max, a), b);
		}
		if (!any)
		{
			Vector3 p = ToSpace(trans, relativeTo, Vector3.zero);
			return new Bounds(p, Vector3.zero);
		}
		return new Bounds((min + max) * 0.5f, max - min);
	}

	/// <summary>A point in t's local space taken up through its parents to relativeTo's space.</summary>
	static Vector3 ToSpace(Transform t, Transform relativeTo, Vector3 p)
	{
		for (; t != null && t != relativeTo; t = t.parent)
		{
			Vector3 s = t.localScale;
			p = new Vector3(p.x * s.x, p.y * s.y, p.z * s.z) + t.localPosition;
		}
		return p;
	}

	static Vector3 Min(Vector3 a, Vector3 b)
	{
		return new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z));
	}

	static Vector3 Max(Vector3 a, Vector3 b)
	{
		return new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z));
	}

	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		return CalculateBounds(trans, null);
	}
}
