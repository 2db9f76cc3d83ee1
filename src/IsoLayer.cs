using UnityEngine;

/// <summary>
/// A drawing layer of the iso view. Children are parented under the layer and ordered by their
/// z order: a higher order is drawn in front.
/// </summary>
public class IsoLayer
{
	public GameObject gameObject;

	public IsoLayer(string name, Transform parent)
	{
		gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
	}

	public void addChild(CCSprite sprite, float zOrder)
	{
		sprite.transform.parent = gameObject.transform;
		Vector3 position = sprite.transform.localPosition;
		// The camera looks along +z, so a higher order sits nearer; IsoShader.z shifts the whole
		// layer.
		position.z = -zOrder * 0.01f + IsoShader.z;
		sprite.transform.localPosition = position;
	}

	public void removeChild(CCSprite sprite)
	{
		if (sprite != null)
		{
			Object.Destroy(sprite.gameObject);
		}
	}
}
