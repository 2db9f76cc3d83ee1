// Stand-in for NGUI's UITable: places its children one after another downwards (in rows of
// columns, 0: one column), each taking the size of the widgets it holds plus padding.
// Reposition runs at Start and, after repositionNow is set, on the next Update.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;
	public bool repositionNow = false;

	public List<Transform> GetChildList()
	{
		Transform t = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || (child != null && child.gameObject.activeSelf)) list.Add(child);
		}
		return list;
	}

	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = GetChildList();
		int perRow = columns > 0 ? columns : 1;
		float y = 0f;
		for (int start = 0; start < list.Count; start += perRow)
		{
			float x = 0f, rowHeight = 0f;
			for (int i = start; i < list.Count && i < start + perRow; ++i)
			{
				Transform t = list[i];
				Bounds b = NGUIMath.CalculateBounds(t, t);
				// The cell's top left corner goes to (x, y).
				t.localPosition = new Vector3(x + padding.x - b.min.x * t.localScale.x,
					y - padding.y - b.max.y * t.localScale.y, t.localPosition.z);
				x += (b.max.x - b.min.x) * t.localScale.x + padding.x * 2f;
				rowHeight = Mathf.Max(rowHeight, (b.max.y - b.min.y) * t.localScale.y + padding.y * 2f);
			}
			y -= rowHeight;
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
