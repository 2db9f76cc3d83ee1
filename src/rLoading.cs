/*
 * Holds scene references for the loading screen: splash objects, progress bar sprites, text
 * labels, UI root, camera, logo and name texture.
 */
using UnityEngine;

public class rLoading : MonoBehaviour {
	
	public GameObject ExtendedSplash;
	public GameObject GameFixedSplash;
	public UILabel LoadingText;
	public UILabel buildVersionLabel;
	public GameObject PromoSplash;
	public UISprite LoadingBarBackground;
	public UISprite LoadingBar;
	public GameObject Loading;	
	public GameObject UIRoot;
	public GameObject camera;
	public UITexture gameName;
	public GameObject logo;
    public UILabel LoadingContinue;
}
