/*
 * Holds scene references to the loading label and the failure dialog.
 */
using UnityEngine;

public class UILoadingRefs : MonoBehaviour {
	
	public GameObject loadingLabel;
	public GameObject FailDialog;
}
