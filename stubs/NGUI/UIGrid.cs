// Stand-in for NGUI's UIGrid: places its children in cells of cellWidth x cellHeight, in rows
// (Horizontal) or columns (Vertical) of maxPerLine (0: one line), in child order or sorted.
// Reposition runs at Start and, after repositionNow is set, on the next Update.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow = false;

	/// <summary>The children that the grid places, in the order it places them.</summary>
	public List<Transform> GetChildList()
	{
		Transform t = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || (child != null && child.gameObject.activeSelf)) list.Add(child);
		}
		switch (sorting)
		{
			case Sorting.Alphabetic: Sort(list, (a, b) => string.CompareOrdinal(a.name, b.name)); break;
			case Sorting.Horizontal: Sort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x)); break;
			case Sorting.Vertical: Sort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y)); break;
		}
		return list;
	}

	/// <summary>A stable sort, so that equal children keep their order.</summary>
	static void Sort(List<Transform> list, System.Comparison<Transform> cmp)
	{
		List<KeyValuePair<int, Transform>> keyed = new List<KeyValuePair<int, Transform>>();
		for (int i = 0; i < list.Count; ++i) keyed.Add(new KeyValuePair<int, Transform>(i, list[i]));
		keyed.Sort((a, b) => { int c = cmp(a.Value, b.Value); return c != 0 ? c : a.Key.CompareTo(b.Key); });
		for (int i = 0; i < list.Count; ++i) list[i] = keyed[i].Value;
	}

	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = GetChildList();
		int lines = 0, along = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			int a = maxPerLine > 0 ? i % maxPerLine : i;
			int l = maxPerLine > 0 ? i / maxPerLine : 0;
			along = Mathf.Max(along, a);
			lines = Mathf.Max(lines, l);
		}
		int cols = arrangement == Arrangement.Horizontal ? along : lines;
		int rows = arrangement == Arrangement.Horizontal ? lines : along;

		// The pivot point of the whole block of cells sits at the grid's origin.
		Vector2 po = NGUIMath.GetPivotOffset(pivot);
		float dx = -po.x * cols * cellWidth;
		float dy = (1f - po.y) * rows * cellHeight;

		for (int i = 0; i < list.Count; ++i)
		{
			int a = maxPerLine > 0 ? i % maxPerLine : i;
			int l = maxPerLine > 0 ? i / maxPerLine : 0;
			int col = arrangement == Arrangement.Horizontal ? a : l;
			int row = arrangement == Arrangement.Horizontal ? l : a;
			Transform t = list[i];
			t.localPosition = new Vector3(dx + col * cellWidth, dy - row * cellHeight, t.localPosition.z);
		}
	}

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow) Reposition();
	}
}
