// Stand-in for NGUI's UIAtlas: a set of sprites a UISprite takes its picture from. No pictures here,
// only the sprites' names.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

// Stand-in for NGUI's UISpriteData: one sprite of an atlas, by name.
[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
}
