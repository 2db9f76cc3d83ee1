/*
 * Gathers scene references for the world view: weather particle objects, view, layer and tile
 * roots, the UI and iso cameras with their managers, a mask material, a font, map sizes and the
 * gesture controller.
 */
using UnityEngine;

public class refWorld : MonoBehaviour {
	public GameObject isoUI;
	public GameObject snowParticals;
	public GameObject rainParticals;
	public GameObject filmiBorders;
	public GameObject isoView;		
	public GameObject background;	
	public GameObject isoLayer;
	public GameObject tiles;
	public tk2dUIManager uiManager;
	public UICamera uiCamera;
	public tk2dCamera isoCamera;	
	public Material maskMaterial;	
	public tk2dFontData hud18;
	public int numofBackgroundMapSprites;
	public int mapWidth;
	public int mapHeight;
	public IsoGestureController gestureController;
}
