using UnityEngine;

/// <summary>
/// GenericHelper: hero portraits drawn through a mask.
/// </summary>
public static partial class GenericHelper
{
	/// <summary>
	/// Draws the texture through the mask with the masking shader; offset moves the picture
	/// inside the mask, in pixels of the picture.
	/// </summary>
	public static void MaskTexture(UITexture texture, UITexture mask, Vector2 offset, Shader shader)
	{
		Texture picture = texture.mainTexture;
		Material material = new Material(shader);
		material.mainTexture = picture;
		material.SetTexture("_Mask", mask.mainTexture);
		if (picture != null && picture.width > 0 && picture.height > 0)
		{
			material.SetTextureOffset("_MainTex", new Vector2(offset.x / picture.width, offset.y / picture.height));
		}
		texture.material = material;
	}
}
