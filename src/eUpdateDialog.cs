/*
 * Relays the update dialog buttons: upgrade opens the store, and cancel calls Cancel.
 */
using UnityEngine;

public class eUpdateDialog : MonoBehaviour {
	
	public void DoUgrade()
	{
		Singleton<cUpdateView>.Instance.OpenStore();
	}
	
	public void Cancel()
	{
		Singleton<cUpdateView>.Instance.Cancel();		
	}
}
