/*
 * Forwards Close to the cInventory singleton.
 */
using UnityEngine;

public class eInventory : MonoBehaviour {
	
	public void Close()
	{
		Singleton<cInventory>.Instance.Close();
	}

}
