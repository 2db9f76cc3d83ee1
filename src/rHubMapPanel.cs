/*
 * Holds inspector-assigned references to the hub map's scene objects: the path tiles, background,
 * character, markers, containers, progress bar, energy effect and the two pinch-and-zoom pivots.
 * It has no logic.
 */
using System.Collections.Generic;
using UnityEngine;

public class rHubMapPanel : MonoBehaviour
{
   public List<GameObject> completePathList;

   public UITexture mapBackground;
   public UISprite character;
   public UISprite targetTileArrows;
   public UISprite rewardChest;
   public UIWidget isoTilesContainer;   
   public UIWidget cloudContainer;
   public GameObject questIsoProgressBar;
   public GameObject energyFX;
   public NGUIPinchAndZoom pivot;
   public NGUIPinchAndZoom backgroundPivot;
}
