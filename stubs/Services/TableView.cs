// Stands in for Tacticsoft's TableView (a list view that reuses its cells): TableView, TableViewCell,
// ITableViewDataSource and Range. On ReloadData the table asks its data source for the row count,
// each row's height and a cell for each visible row; cells that leave the visible rows are kept,
// inactive, for GetReusableCell to hand out again by their reuse identifier.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tacticsoft
{
	public interface ITableViewDataSource
	{
		int GetNumberOfRowsForTableView(TableView tableView);
		float GetHeightForRowInTableView(TableView tableView, int row);
		TableViewCell GetCellForRowInTableView(TableView tableView, int row);
	}

	public struct Range
	{
		public int from;
		public int count;

		public Range(int from, int count)
		{
			this.from = from;
			this.count = count;
		}
	}

	public class TableViewCell : MonoBehaviour
	{
		public virtual string reuseIdentifier
		{
			get { return GetType().Name; }
		}
	}

	public class TableView : MonoBehaviour
	{
		// The height of the visible area; when 0, the RectTransform's height, else the screen's.
		public float viewportHeight;
		// How far the rows are scrolled up from the top.
		public float scrollPosition;

		private ITableViewDataSource m_dataSource;
		private bool m_requiresReload;
		private float[] m_rowHeights = new float[0];
		private float[] m_rowTops = new float[0];
		private Range m_visibleRowRange = new Range(0, 0);
		private readonly Dictionary<int, TableViewCell> m_visibleCells = new Dictionary<int, TableViewCell>();
		private readonly Dictionary<string, Stack<TableViewCell>> m_reusableCells = new Dictionary<string, Stack<TableViewCell>>();

		public ITableViewDataSource dataSource
		{
			get { return m_dataSource; }
			set
			{
				m_dataSource = value;
				m_requiresReload = true;
			}
		}

		public Range visibleRowRange
		{
			get { return m_visibleRowRange; }
		}

		public void ReloadData()
		{
			if (m_dataSource == null)
			{
				throw new InvalidOperationException("TableView " + name + " has no data source");
			}
			m_requiresReload = false;

			foreach (TableViewCell cell in m_visibleCells.Values)
			{
				StoreReusableCell(cell);
			}
			m_visibleCells.Clear();
			m_visibleRowRange = new Range(0, 0);

			int rows = m_dataSource.GetNumberOfRowsForTableView(this);
			m_rowHeights = new float[rows];
			for (int row = 0; row < rows; row++)
			{
				m_rowHeights[row] = m_dataSource.GetHeightForRowInTableView(this, row);
			}
			LayoutRows();
		}

		public TableViewCell GetReusableCell(string reuseIdentifier)
		{
			Stack<TableViewCell> cells;
			if (!m_reusableCells.TryGetValue(reuseIdentifier, out cells))
			{
				return null;
			}
			while (cells.Count > 0)
			{
				TableViewCell cell = cells.Pop();
				if (cell != null)
				{
					cell.gameObject.SetActive(true);
					return cell;
				}
			}
			return null;
		}

		public TableViewCell GetCellAtRow(int row)
		{
			TableViewCell cell;
			return m_visibleCells.TryGetValue(row, out cell) ? cell : null;
		}

		public void NotifyCellDimensionsChanged(int row)
		{
			if (m_dataSource == null || row < 0 || row >= m_rowHeights.Length)
			{
				return;
			}
			m_rowHeights[row] = m_dataSource.GetHeightForRowInTableView(this, row);
			LayoutRows();
		}

		void Update()
		{
			if (m_requiresReload)
			{
				ReloadData();
			}
		}

		// Works out the rows' places and which rows are visible; a row that comes into view gets a
		// cell from the data source, a row that leaves it gives its cell up for reuse.
		private void LayoutRows()
		{
			int rows = m_rowHeights.Length;
			m_rowTops = new float[rows];
			float contentHeight = 0;
			for (int row = 0; row < rows; row++)
			{
				m_rowTops[row] = contentHeight;
				contentHeight += m_rowHeights[row];
			}

			float height = GetViewportHeight();
			scrollPosition = Mathf.Clamp(scrollPosition, 0, Mathf.Max(0, contentHeight - height));
			float top = scrollPosition;
			float bottom = scrollPosition + height;

			int from = 0;
			while (from < rows && (m_rowTops[from] + m_rowHeights[from] < top || (m_rowTops[from] + m_rowHeights[from] == top && m_rowHeights[from] > 0)))
			{
				from++;
			}
			int to = from;
			while (to < rows && m_rowTops[to] < bottom)
			{
				to++;
			}
			if (to == from && from < rows && m_rowTops[from] <= bottom)
			{
				to = from + 1;
			}
			m_visibleRowRange = new Range(from, to - from);

			List<int> leaving = new List<int>();
			foreach (int row in m_visibleCells.Keys)
			{
				if (row < from || row >= to)
				{
					leaving.Add(row);
				}
			}
			foreach (int row in leaving)
			{
				StoreReusableCell(m_visibleCells[row]);
				m_visibleCells.Remove(row);
			}

			for (int row = from; row < to; row++)
			{
				TableViewCell cell;
				if (!m_visibleCells.TryGetValue(row, out cell))
				{
					cell = m_dataSource.GetCellForRowInTableView(this, row);
					m_visibleCells[row] = cell;
					cell.transform.SetParent(transform, false);
					cell.gameObject.SetActive(true);
				}
				cell.transform.localPosition = new Vector3(0, -(m_rowTops[row] - scrollPosition), 0);
			}
		}

		private float GetViewportHeight()
		{
			if (viewportHeight > 0)
			{
				return viewportHeight;
			}
			RectTransform rectTransform = transform as RectTransform;
			if (rectTransform != null && rectTransform.rect.height > 0)
			{
				return rectTransform.rect.height;
			}
			return Screen.height;
		}

		private void StoreReusableCell(TableViewCell cell)
		{
			if (cell == null)
			{
				return;
			}
			cell.gameObject.SetActive(false);
			Stack<TableViewCell> cells;
			if (!m_reusableCells.TryGetValue(cell.reuseIdentifier, out cells))
			{
				cells = new Stack<TableViewCell>();
				m_reusableCells[cell.reuseIdentifier] = cells;
			}
			cells.Push(cell);
		}
	}
}
