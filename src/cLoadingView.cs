/*
 * Drives the loading screen's visuals: splash fades, rotating status text, animated dots and the
 * progress bar. Most timing runs as coroutines that restart themselves until a condition ends
 * them. The progress bar and dot chains stop on a connection error or once Close clears
 * refLoading. The splash chain moves from the extended splash, through polling
 * cLoading.promoSplashReady, to the fixed splash, and finally sets splashSequenceCompleted. Open
 * must run first, because it finds the rLoading references that every other method uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cLoadingView : Singleton<cLoadingView>
{
	public rLoading refLoading;
	
	public float barValue;
	public float barAnimationMultiplier;
	
	public bool splashSequenceCompleted;
	
	private int continueDotIndex = 0;
	
	private string loadingText;
	/// <summary>
	/// Keys are removed as they are shown, so each appears at most once per session.
	/// </summary>
	public List<string> loadingTextList = new List<string>()
	{
		"KEY_THIS_WORLD_HAS_CHANGED",
		"KEY_SUMMONING_HEROES",
		"KEY_AWAKENING_DENIZENS",
		"KEY_OPENING_MARKETS",
		"KEY_RECRUITING_ARMY"
	};
	private List<string> continueDotsList = new List<string>()
	{
		"",
		".",
		"..",
		"..."
	};
	
	public void Open ()
	{
		refLoading = GameObject.Find("Loading").GetComponent<rLoading>();
		
		Singleton<cLocale>.Instance.SetLocalTexture("KEY_IMG_GAME_NAME", refLoading.gameName, false);
		
		barAnimationMultiplier = 0.0f;
		
		splashSequenceCompleted = false;
		
		// Starts the dot animation, which keeps running until a connection error or until
		// refLoading is cleared.
		StartCoroutine(LoadingTextContinue());
	}
	
	public void RemovedExtendedSplash ()
	{
		refLoading.ExtendedSplash.GetComponent<UITexture>().mainTexture = null;
	}
	
	public void ShowSplash ()
	{
		refLoading.buildVersionLabel.gameObject.SetActive(false);
		StartCoroutine(SplashStartSequence());
	}
	
	private IEnumerator SplashStartSequence ()
	{
		// The extended splash fades over 0.5 s after 1 s. The sequence then waits 2.5 s before it
		// starts polling for the promo splash.
		yield return new WaitForSeconds(1.0f);
		TweenColor tweenColor = refLoading.ExtendedSplash.GetComponent<TweenColor>();
		tweenColor.duration = 0.5f;
		tweenColor.enabled=true;
		yield return new WaitForSeconds(2.5f);
		StartCoroutine(WaitForPromoSplash());
	}
	
	public IEnumerator WaitForPromoSplash()
	{
		yield return new WaitForSeconds(0.1f);
		// Polls every 0.1 s by starting a fresh coroutine, so the wait has no upper bound.
		if (!Singleton<cLoading>.Instance.promoSplashReady) {
			StartCoroutine(WaitForPromoSplash());
		} else {
			StartCoroutine(ShowPromoSplash());
		}
	}
	
	public IEnumerator ShowPromoSplash()
	{
		yield return null;
		TweenColor tweenPromo = refLoading.GameFixedSplash.GetComponent<TweenColor>();
		tweenPromo.duration = 0.5f;
		tweenPromo.ResetToBeginning();
		tweenPromo.enabled = true;
		StartCoroutine(WaitAfterPromoSplash());
	}

	public void SetPromoSplash(Texture promoSplash)
	{
		refLoading.PromoSplash.GetComponent<UITexture>().mainTexture = promoSplash;
	}
	
	private IEnumerator WaitAfterPromoSplash()
	{
		// splashSequenceCompleted becomes true 2.5 s after the fixed splash starts fading in.
		yield return new WaitForSeconds(2.5f);
		splashSequenceCompleted = true;
	}
	
	public void ShowFixedSplash(float extendedSplashTime)
	{
		StartCoroutine(WaitBeforeShowFixedSplash(extendedSplashTime));
	}
	
	private IEnumerator WaitBeforeShowFixedSplash (float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		refLoading.ExtendedSplash.GetComponent<TweenColor>().enabled = true;
	}

	public void FadeOutPromoSplash ()
	{
		TweenColor tweenPromo = refLoading.PromoSplash.GetComponent<TweenColor>();
		tweenPromo.duration = 0.5f;
		tweenPromo.enabled = true;
		TweenColor tweenLoadingBackground = refLoading.LoadingBarBackground.GetComponent<TweenColor>();
		tweenLoadingBackground.duration = 0.5f;
		tweenLoadingBackground.GetComponent<TweenColor>().enabled = true;
		TweenColor tweenLogo = refLoading.logo.GetComponent<TweenColor>();
		tweenLogo.duration = 0.5f;
		tweenLogo.GetComponent<TweenColor>().enabled = true;
	}
	
	public void ShowLoadingText ()
	{
		if (!Singleton<cErrorHandler>.Instance.connectionError) {
			if (refLoading.LoadingText != null) {
				if (loadingTextList != null && loadingTextList.Count > 0) {
					// Picks a random unused key and shows it. It schedules the next change 2.5 s
					// later. With five keys the list is empty after five calls.
					int randomIndex = UnityEngine.Random.Range(0, loadingTextList.Count);
					Singleton<cLocale>.Instance.SetLabelString(loadingTextList[randomIndex], refLoading.LoadingText);
					loadingTextList.RemoveAt (randomIndex);
					StartCoroutine(WaitBeforeTextChanged());
				} else if (!Singleton<cLoading>.Instance.isDownloadingNewContents) {
					Singleton<cLocale>.Instance.SetLabelString("KEY_LOADING_KINGDOM", refLoading.LoadingText);
				} else {
					if(loadingTextList != null)
					{
						// Nulling the list keeps the first branch from running again, so later
						// calls show only the downloading text or the final text.
						loadingTextList = null;
					}
					Singleton<cLocale>.Instance.SetLabelString("KEY_DOWNLOADING_NEW_CONTENTS", refLoading.LoadingText);
					StartCoroutine(WaitBeforeTextChanged());
				}
			}
		}
	}
	
	public IEnumerator LoadingTextContinue()
	{
		yield return new WaitForSeconds(0.9f);
		if (!Singleton<cErrorHandler>.Instance.connectionError && refLoading != null && refLoading.LoadingText != null) {
			// The index rises by one every 0.9 s and is reduced modulo 4. For example, index 5
			// gives 5 % 4 = 1, which shows ".".
			refLoading.LoadingContinue.text = continueDotsList[continueDotIndex++ % continueDotsList.Count];
			StartCoroutine(LoadingTextContinue());
		}
	}
	
	private IEnumerator WaitBeforeTextChanged ()
	{
		yield return new WaitForSeconds(2.5f);
		ShowLoadingText();
	}
	
	public IEnumerator StartProgressBar()
	{
		yield return new WaitForSeconds(0.01f);
		if (refLoading != null && refLoading.LoadingBar != null && !Singleton<cErrorHandler>.Instance.connectionError) {
		
			// LoadingBarCompleted is called on every tick in which the fill is at or above 1.
			if(refLoading.LoadingBar.fillAmount >= 1.0f)
			{
				Singleton<cLoading>.Instance.LoadingBarCompleted();
			}
			
			barValue = refLoading.LoadingBar.fillAmount;
			// Each tick adds deltaTime × (0.05 + barAnimationMultiplier). With a multiplier of 0
			// and a 0.02 s frame, that is 0.001. The bar stops growing near 0.8 until the
			// FinalizeLoading phase, although one last step can carry it slightly past 0.8.
			if (Singleton<cLoading>.Instance.loadingPhase == kLoading.LOADING_PHASE.FinalizeLoading) {
				refLoading.LoadingBar.fillAmount += Time.deltaTime*(0.05f+barAnimationMultiplier);
			}else if (barValue < 0.8f) {
				refLoading.LoadingBar.fillAmount += Time.deltaTime*(0.05f+barAnimationMultiplier);
			}
			
			StartCoroutine(StartProgressBar());
		}
	}
	
	public void PromoSplashFadedOut ()
	{
		if (Singleton<cServerDownloadQueue>.Instance.splashAssetBundle != null) {
			// Unload(true) also destroys the assets loaded from the splash bundle.
			Singleton<cServerDownloadQueue>.Instance.splashAssetBundle.Unload(true);
		}
		Singleton<cInbox>.Instance.LoadMessages();
	}
	
	public void DestoryLoading()
	{
		GameObject.Destroy(refLoading.UIRoot);
	}
	
	public void Close ()
	{
		StopCoroutine(StartProgressBar());
		refLoading.LoadingBar.fillAmount = 0;
		// Clearing refLoading ends the StartProgressBar and LoadingTextContinue chains at their
		// next check.
		refLoading = null;
		barValue = 0;
		splashSequenceCompleted = false;
	}
}
