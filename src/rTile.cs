/*
 * Holds per-tile data: the decor and watermark objects layered by mapMakerScript, the tap button,
 * and the path and job values. eTile reads pathTileNumber when the tile is tapped.
 */
using UnityEngine;

public class rTile : MonoBehaviour
{
   public GameObject Decor1;
   public GameObject Decor2;
   public GameObject Decor3;
   public GameObject Decor4;
   public GameObject Decor5;

   public UISprite jobCompletedWatermark;
   public UISprite jobLockedWatermark;
   public UISprite jobUnlockedWatermark;
   public UIButton tileButton;

   public bool isPathTile;
   public int jobNumber;
   public int pathTileNumber;
   public Vector2 tileCoordinates;
}
