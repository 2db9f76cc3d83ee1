/*
 * Holds scene references to the crop dialog root and its two grids.
 */
using UnityEngine;

public class rCropDialog : MonoBehaviour {
	public GameObject cropDialog;
	public UIGrid topGrid;
	public UIGrid bottomGrid;
}
