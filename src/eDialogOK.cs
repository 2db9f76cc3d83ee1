/*
 * Switches cUIManger to its Start UI when NGUI reports a click on this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class eDialogOK : MonoBehaviour 
{

	void OnClick () 
	{
		Singleton<cUIManger>.Instance.SetUI(cUIManger.UI.Start);
	}
}
