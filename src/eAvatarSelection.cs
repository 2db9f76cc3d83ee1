/*
 * Forwards the male, female and OK taps from the avatar screen to the cAvatarSelection singleton.
 */
using UnityEngine;

public class eAvatarSelection : MonoBehaviour
{
	#region UI Callbacks
	
	public void MaleAvatarTap()
	{
        Singleton<cAvatarSelection>.Instance.MaleAvatarSelect();
	}
	
    public void FemaleAvatarTap()
	{
        Singleton<cAvatarSelection>.Instance.FemaleAvatarSelect();
	}
	
	public void OkTap()
	{
		Singleton<cAvatarSelection>.Instance.AvatarSelected();
	}
	
	#endregion
}
