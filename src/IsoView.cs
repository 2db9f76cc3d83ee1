using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The view of the iso map: its props layer, the objects placed on it and the selected object
/// with its ghost, the faded copy that marks the selection while it is moved or edited.
/// </summary>
public class IsoView
{
	private const int GHOST_OPACITY = 128;

	public IsoMap theIsoMap;
	public IsoLayer isoPropsLayer;
	public IsoObject selectedObject;

	private CCSprite ghostBoxSprite;
	private List<IsoObject> isoObjects = new List<IsoObject>();

	public IsoView(IsoMap isoMap, Transform parent)
	{
		theIsoMap = isoMap;
		isoPropsLayer = new IsoLayer("IsoPropsLayer", parent);
	}

	public IsoObject getSelectedObject()
	{
		return selectedObject;
	}

	public List<IsoObject> getObjects()
	{
		return isoObjects;
	}

	/// <summary>
	/// Places the object at its locationOnMap. Returns false, and places nothing, when the
	/// footprint does not fit there.
	/// </summary>
	public bool addObject(IsoObject isoObject)
	{
		if (!theIsoMap.canPlaceObject(isoObject, (int)isoObject.locationOnMap.x, (int)isoObject.locationOnMap.y))
		{
			return false;
		}
		theIsoMap.placeObject(isoObject);
		isoObjects.Add(isoObject);
		PositionSprite(isoObject);
		return true;
	}

	public void removeObject(IsoObject isoObject)
	{
		if (selectedObject == isoObject)
		{
			unselectObject();
		}
		theIsoMap.removeObject(isoObject);
		isoObjects.Remove(isoObject);
		isoPropsLayer.removeChild(isoObject.sprite);
		isoObject.sprite = null;
	}

	/// <summary>
	/// Moves the object so that its first tile is (x, y); false leaves it where it was.
	/// </summary>
	public bool moveObject(IsoObject isoObject, int x, int y)
	{
		if (!theIsoMap.canPlaceObject(isoObject, x, y))
		{
			return false;
		}
		theIsoMap.removeObject(isoObject);
		isoObject.locationOnMap = new Vector3(x, y, isoObject.locationOnMap.z);
		theIsoMap.placeObject(isoObject);
		PositionSprite(isoObject);
		return true;
	}

	/// <summary>
	/// Flips the object in place; false, with nothing changed, when the flipped footprint does
	/// not fit.
	/// </summary>
	public bool rotateObject(IsoObject isoObject)
	{
		theIsoMap.removeObject(isoObject);
		isoObject.flipped = !isoObject.flipped;
		if (!theIsoMap.canPlaceObject(isoObject, (int)isoObject.locationOnMap.x, (int)isoObject.locationOnMap.y))
		{
			isoObject.flipped = !isoObject.flipped;
			theIsoMap.placeObject(isoObject);
			return false;
		}
		theIsoMap.placeObject(isoObject);
		PositionSprite(isoObject);
		return true;
	}

	/// <summary>
	/// The object whose footprint covers the tile, props before ground tiles.
	/// </summary>
	public IsoObject getObjectAt(int x, int y)
	{
		IsoTile tile = theIsoMap.getTileAt(x, y);
		if (tile == null)
		{
			return null;
		}
		if (tile.isPropTaken())
		{
			return tile.prop;
		}
		foreach (IsoObject isoObject in isoObjects)
		{
			int ox = (int)isoObject.locationOnMap.x;
			int oy = (int)isoObject.locationOnMap.y;
			if (isoObject.isGroundTile && x >= ox && y >= oy && x < ox + isoObject.ColumnsOnMap() && y < oy + isoObject.RowsOnMap())
			{
				return isoObject;
			}
		}
		return null;
	}

	public void selectObject(IsoObject isoObject)
	{
		if (selectedObject != isoObject)
		{
			unselectObject();
		}
		selectedObject = isoObject;
	}

	public void unselectObject()
	{
		RemoveSelectedObjectGhost();
		selectedObject = null;
	}

	/// <summary>
	/// The ghost of the selected object, made on first request; null while nothing is selected.
	/// </summary>
	public CCSprite getGhostBoxSprite()
	{
		if (ghostBoxSprite == null && selectedObject != null)
		{
			ghostBoxSprite = Singleton<cCatalog>.Instance.GetWorldImage(selectedObject);
			if (ghostBoxSprite != null)
			{
				ghostBoxSprite.opacity = GHOST_OPACITY;
				IsoTile tile = theIsoMap.getTileAt((int)selectedObject.locationOnMap.x, (int)selectedObject.locationOnMap.y);
				if (tile != null)
				{
					ghostBoxSprite.position = tile.position + selectedObject.spriteOffset;
				}
				isoPropsLayer.addChild(ghostBoxSprite, float.MaxValue / 2f);
			}
		}
		return ghostBoxSprite;
	}

	public void RemoveSelectedObjectGhost()
	{
		if (ghostBoxSprite != null)
		{
			isoPropsLayer.removeChild(ghostBoxSprite);
			ghostBoxSprite = null;
		}
	}

	/// <summary>
	/// Drops every object and the layer with their sprites.
	/// </summary>
	public void destroy()
	{
		unselectObject();
		isoObjects.Clear();
		Object.Destroy(isoPropsLayer.gameObject);
	}

	private void PositionSprite(IsoObject isoObject)
	{
		if (isoObject.sprite == null)
		{
			return;
		}
		IsoTile tile = theIsoMap.getTileAt((int)isoObject.locationOnMap.x, (int)isoObject.locationOnMap.y);
		isoObject.sprite.position = tile.position + isoObject.spriteOffset;
		Vector3 scale = isoObject.sprite.transform.localScale;
		scale.x = Mathf.Abs(scale.x) * (isoObject.flipped ? -1 : 1);
		isoObject.sprite.transform.localScale = scale;
		// Ground tiles lie under every prop; their layer z keeps them in order among themselves.
		float zOrder = isoObject.isGroundTile ? -100000f + isoObject.locationOnMap.z : theIsoMap.getZOrderForLoc(tile.position.x, tile.position.y);
		isoPropsLayer.addChild(isoObject.sprite, zOrder);
	}
}
