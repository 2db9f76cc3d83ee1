/*
 * Forwards loading-screen animation and button events to singletons. Splash fade-outs go to
 * cLoading or cLoadingView, and reset deletes the previous live plist before clearing player
 * prefs.
 */
using UnityEngine;

public class eLoading : MonoBehaviour {
	public void FixedSplashFadedOut()
	{
		Singleton<cLoading>.Instance.FixedSplashFadedOut();
	}
	
	public void ExtendedSplashFadedOut()
	{
		Singleton<cLoading>.Instance.ExtendedSplashFadedOut();
	}
	
	public void PromoSplashFadedOut()
	{
		Singleton<cLoadingView>.Instance.PromoSplashFadedOut();
	}
	
	public void ResetUserButtonTapped()
	{
		Singleton<cLoadingCatalog>.Instance.DeletePreviousLivePlist();
		Singleton<cPlayerPrefs>.Instance.ClearPrefs();
	}
}
