/*
 * Forwards a close request from the dialog to the cCrateItemInfo singleton.
 */
using UnityEngine;

public class eCrateItemInfo : MonoBehaviour
{

	public void Close()
	{
		Singleton<cCrateItemInfo>.Instance.Close();
	}
}
