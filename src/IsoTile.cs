using UnityEngine;

/// <summary>
/// One tile of the iso map: its position in the view and the prop standing on it, if any.
/// </summary>
public class IsoTile
{
	public int x;
	public int y;
	public Vector2 position;
	public IsoObject prop;

	public IsoTile(int x, int y, Vector2 position)
	{
		this.x = x;
		this.y = y;
		this.position = position;
	}

	public bool isPropTaken()
	{
		return prop != null;
	}
}
