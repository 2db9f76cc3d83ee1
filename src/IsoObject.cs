using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One object placed on the iso map: its tile location (z is the layer), whether it is flipped,
/// its footprint and its sprite. userData holds the game's mIsoObjectExt for the object.
/// </summary>
public class IsoObject
{
	public int itemID;
	public object userData;
	public CCSprite sprite;
	public Dictionary<string, object> spriteFileName;
	public bool isDownloadedImage;
	public bool isGroundTile;
	/// <summary>
	/// x and y are the tile of the object's first footprint tile, z its layer.
	/// </summary>
	public Vector3 locationOnMap;
	public bool flipped;
	/// <summary>
	/// Footprint in tiles: x counts the rows and y the columns. A flipped object swaps them on
	/// the map.
	/// </summary>
	public Vector2 size;
	public Vector2 spriteOffset;
	/// <summary>
	/// One list a row, one entry a column; an entry of 0 leaves that tile of the footprint free.
	/// </summary>
	public List<object> pivotRows;

	public IsoObject(mIsoObjectExt isoObject)
	{
		itemID = isoObject.ItemID;
		userData = isoObject;
		spriteFileName = isoObject.DisplayImage;
		isDownloadedImage = isoObject.IsDownloadedImage;
		isGroundTile = isoObject.IsGroundTile;
		spriteOffset = new Vector2(isoObject.SpriteOffsetX, isoObject.SpriteOffsetY);
		pivotRows = isoObject.PivotMap;

		// The footprint comes from the pivot map when the catalog gives one, else from the map
		// size as a square; an object always takes at least one tile.
		if (pivotRows != null && pivotRows.Count > 0 && pivotRows[0] is List<object>)
		{
			size = new Vector2(pivotRows.Count, ((List<object>)pivotRows[0]).Count);
		}
		else
		{
			int side = Mathf.Max(isoObject.MapSize, 1);
			size = new Vector2(side, side);
		}
	}

	/// <summary>
	/// Rows and columns the object takes on the map, swapped when it is flipped.
	/// </summary>
	public int RowsOnMap()
	{
		return (int)(flipped ? size.y : size.x);
	}

	public int ColumnsOnMap()
	{
		return (int)(flipped ? size.x : size.y);
	}

	/// <summary>
	/// Whether the footprint tile at (row, column), counted on the map, is taken by the object.
	/// </summary>
	public bool TakesTile(int row, int column)
	{
		int r = flipped ? column : row;
		int c = flipped ? row : column;
		if (pivotRows == null || r >= pivotRows.Count)
		{
			return true;
		}
		List<object> pivotRow = pivotRows[r] as List<object>;
		if (pivotRow == null || c >= pivotRow.Count)
		{
			return true;
		}
		return GenericHelper.IntValue(pivotRow[c]) != 0;
	}
}
