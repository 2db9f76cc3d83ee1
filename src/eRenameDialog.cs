/*
 * Forwards rename dialog taps; OK starts RenameUser by its string name.
 */
using UnityEngine;

public class eRenameDialog : MonoBehaviour
{
	#region UI Callbacks
	public void CloseTapped()
	{
		Singleton<cRenameDialog>.Instance.Close();
	}
	
	public void OkTapped()
	{
		Singleton<cRenameDialog>.Instance.StartCoroutine("RenameUser");
	}
	
	#endregion
}
