using UnityEngine;

/// <summary>
/// The tile grid of the iso world, rows along y and columns along x. Tiles are laid out as
/// diamonds: moving one column goes right and down, moving one row goes left and down.
/// </summary>
public class IsoMap
{
	public const float TILE_WIDTH = 64f;
	public const float TILE_HEIGHT = 32f;

	public int rows;
	public int columns;

	private IsoTile[,] tiles;

	public IsoMap(int rows, int columns)
	{
		this.rows = rows;
		this.columns = columns;
		tiles = new IsoTile[rows, columns];
		for (int y = 0; y < rows; y++)
		{
			for (int x = 0; x < columns; x++)
			{
				tiles[y, x] = new IsoTile(x, y, new Vector2((x - y) * TILE_WIDTH / 2f, -(x + y) * TILE_HEIGHT / 2f));
			}
		}
	}

	/// <summary>
	/// Null for a location off the map.
	/// </summary>
	public IsoTile getTileAt(int x, int y)
	{
		if (x < 0 || y < 0 || x >= columns || y >= rows)
		{
			return null;
		}
		return tiles[y, x];
	}

	/// <summary>
	/// The tile whose diamond holds the view position, or null off the map.
	/// </summary>
	public IsoTile getTileAtPosition(Vector2 position)
	{
		float columnsLessRows = position.x / (TILE_WIDTH / 2f);
		float columnsAndRows = -position.y / (TILE_HEIGHT / 2f);
		return getTileAt(Mathf.RoundToInt((columnsAndRows + columnsLessRows) / 2f), Mathf.RoundToInt((columnsAndRows - columnsLessRows) / 2f));
	}

	/// <summary>
	/// Draw order of a view position: the lower on the screen, the nearer the viewer, so a
	/// sprite standing further down covers the ones behind it.
	/// </summary>
	public float getZOrderForLoc(float x, float y)
	{
		return -y;
	}

	/// <summary>
	/// Whether the object fits with its first tile at (x, y): every tile it takes is on the map
	/// and, unless it is a ground tile or may overlap, free of other props.
	/// </summary>
	public bool canPlaceObject(IsoObject isoObject, int x, int y)
	{
		for (int row = 0; row < isoObject.RowsOnMap(); row++)
		{
			for (int column = 0; column < isoObject.ColumnsOnMap(); column++)
			{
				if (!isoObject.TakesTile(row, column))
				{
					continue;
				}
				IsoTile tile = getTileAt(x + column, y + row);
				if (tile == null)
				{
					return false;
				}
				if (!isoObject.isGroundTile && tile.isPropTaken() && tile.prop != isoObject)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Marks the tiles of the object at its location as taken. Ground tiles lie under the props
	/// and take no tile.
	/// </summary>
	public void placeObject(IsoObject isoObject)
	{
		SetProp(isoObject, isoObject);
	}

	public void removeObject(IsoObject isoObject)
	{
		SetProp(isoObject, null);
	}

	private void SetProp(IsoObject isoObject, IsoObject prop)
	{
		if (isoObject.isGroundTile)
		{
			return;
		}
		int x = (int)isoObject.locationOnMap.x;
		int y = (int)isoObject.locationOnMap.y;
		for (int row = 0; row < isoObject.RowsOnMap(); row++)
		{
			for (int column = 0; column < isoObject.ColumnsOnMap(); column++)
			{
				IsoTile tile = getTileAt(x + column, y + row);
				if (tile == null || !isoObject.TakesTile(row, column))
				{
					continue;
				}
				if (prop != null || tile.prop == isoObject)
				{
					tile.prop = prop;
				}
			}
		}
	}
}
