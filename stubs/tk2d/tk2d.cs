// Stand-in for 2D Toolkit (tk2dSpriteAnimation, tk2dSpriteAnimator, tk2dSpriteCollectionData, tk2dSpriteDefinition,
// tk2dCamera, tk2dCameraAnchor, tk2dUIManager, tk2dFontData): blank, with the members the game calls.
using System;
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library { get; set; }
}

public class tk2dSpriteCollectionData
{
    public Texture[] textures;
}

[Serializable]
public class tk2dSpriteDefinition
{
    public enum FlipMode { None }

    public Vector2[] uvs = new Vector2[4];
    public FlipMode flipped = FlipMode.None;
}

public class tk2dCamera : MonoBehaviour
{
    // The Unity camera this one renders through: the camera on the same object.
    public Camera ScreenCamera
    {
        get
        {
            Camera camera = GetComponent<Camera>();
            return camera != null ? camera : gameObject.AddComponent<Camera>();
        }
    }
}

public class tk2dCameraAnchor : MonoBehaviour
{
    public Vector2 AnchorOffsetPixels { get; set; }
}

public class tk2dUIManager : MonoBehaviour
{
}

public class tk2dFontData : MonoBehaviour
{
}
