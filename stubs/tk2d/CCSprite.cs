// Stand-in for the cocos2d-style sprite helper over 2D Toolkit (CCSprite, with CCSize and CCRect): a blank sprite
// on its own GameObject. Its position, scale, rotation, colour and opacity are kept on its transform and fields;
// a collection sprite is blank (the art is not shipped), a texture sprite takes the texture's size.
using System.Collections.Generic;
using UnityEngine;

public struct CCSize
{
    public float width;
    public float height;

    public CCSize(float width, float height)
    {
        this.width = width;
        this.height = height;
    }
}

public struct CCRect
{
    public Vector2 origin;
    public CCSize size;

    public CCRect(Vector2 origin, CCSize size)
    {
        this.origin = origin;
        this.size = size;
    }
}

public class CCSprite : MonoBehaviour
{
    private static readonly Dictionary<string, tk2dSpriteCollectionData> collections = new Dictionary<string, tk2dSpriteCollectionData>();

    private tk2dSpriteCollectionData collection;
    private tk2dSpriteDefinition spriteDefinition;
    private Mesh spriteMesh;
    private CCSize size;

    public Color color = Color.white;

    // A sprite of the named collection; option makes no difference to the blank stand-in.
    public static CCSprite spriteWithCollectionData(string collectionName, string spriteName, bool option = false)
    {
        tk2dSpriteCollectionData data;
        if (!collections.TryGetValue(collectionName, out data))
        {
            data = new tk2dSpriteCollectionData();
            data.textures = new Texture[] { new Texture2D(1, 1) };
            collections.Add(collectionName, data);
        }
        CCSprite sprite = Create(spriteName, new CCSize(0f, 0f));
        sprite.collection = data;
        return sprite;
    }

    // A sprite showing the texture at Resources path; null when there is no such texture.
    public static CCSprite spriteWithTexture(string path)
    {
        return spriteWithTexture(Resources.Load<Texture2D>(path));
    }

    public static CCSprite spriteWithTexture(Texture2D texture)
    {
        if (texture == null) return null;
        CCSprite sprite = Create(texture.name, new CCSize(texture.width, texture.height));
        sprite.collection = new tk2dSpriteCollectionData();
        sprite.collection.textures = new Texture[] { texture };
        return sprite;
    }

    // Drops the collections kept so far, so later sprites load them again.
    public static void Clear()
    {
        collections.Clear();
    }

    private static CCSprite Create(string name, CCSize size)
    {
        GameObject go = new GameObject(name);
        CCSprite sprite = go.AddComponent<CCSprite>();
        sprite.size = size;
        sprite.spriteDefinition = new tk2dSpriteDefinition();
        sprite.spriteMesh = new Mesh();
        sprite.spriteMesh.bounds = new Bounds(Vector3.zero, new Vector3(size.width, size.height, 0f));
        return sprite;
    }

    public tk2dSpriteCollectionData Collection { get { return collection; } }

    public Mesh mesh { get { return spriteMesh; } }

    public tk2dSpriteDefinition GetCurrentSpriteDef()
    {
        return spriteDefinition;
    }

    public Bounds GetBounds()
    {
        return spriteMesh.bounds;
    }

    public CCSize contentSize { get { return size; } }

    // The content's rectangle around the position, scaled.
    public CCRect boundingBoxRect()
    {
        Vector3 s = transform.localScale;
        CCSize scaled = new CCSize(size.width * Mathf.Abs(s.x), size.height * Mathf.Abs(s.y));
        return new CCRect(position - new Vector2(scaled.width / 2f, scaled.height / 2f), scaled);
    }

    public Vector2 position
    {
        get { return transform.localPosition; }
        set { transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z); }
    }

    public void setPosition(Vector2 p)
    {
        position = p;
    }

    public void setY(float y)
    {
        Vector3 p = transform.localPosition;
        p.y = y;
        transform.localPosition = p;
    }

    public float Scale
    {
        get { return transform.localScale.x; }
        set { setScale(value); }
    }

    public float getScaleX()
    {
        return transform.localScale.x;
    }

    public void setScale(float s)
    {
        transform.localScale = new Vector3(s, s, transform.localScale.z);
    }

    public void setScaleY(float s)
    {
        Vector3 v = transform.localScale;
        v.y = s;
        transform.localScale = v;
    }

    // Degrees clockwise, as cocos2d turns.
    public void setRotation(float degrees)
    {
        transform.localRotation = Quaternion.Euler(0f, 0f, -degrees);
    }

    // 0 to 255, the colour's alpha.
    public float opacity
    {
        get { return color.a * 255f; }
        set { color.a = value / 255f; }
    }

    public void addChild(CCSprite child, float z, int tag)
    {
        child.transform.parent = transform;
    }
}
