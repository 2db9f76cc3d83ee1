/*
 * Forwards the OK and recover taps from the registration dialog to cRegisterNameDialog.
 */
using UnityEngine;

public class eRegisterNameDialog : MonoBehaviour
{
	#region UI Callbacks
	
	public void OkTapped()
	{
		Singleton<cRegisterNameDialog>.Instance.RegisterPlayer();
	}

    public void RecoverTapped()
    {
        Singleton<cRegisterNameDialog>.Instance.RecoverPlayer();
	}
	#endregion
}
