// Stand-in for NGUI's UIAtlas: a set of sprites a UISprite takes its picture from. No pictures here.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
