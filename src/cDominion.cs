/*
 * Shows the region map, lets the player switch to an owned region or unlock another with gems, and
 * reloads the world for the new region. Open creates the map once, then Init fills each region's
 * buttons, price, labels and unlock level and places the crown on the current region. A region tap
 * from eDominionClick sets region and calls RegionBtnClicked, which either starts a fade that ends
 * in SwitchDominion or opens the unlock dialog. In spy mode only owned regions are shown, the HUD
 * is left alone, and nothing can be bought.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class cDominion : Singleton<cDominion>
{
	/// <summary>
	/// Stays true from Open until the deferred close runs, so repeated Open calls reuse the map and
	/// only rerun Init.
	/// </summary>
	public bool isOpen = false;
	/// <summary>
	/// Set by the button handlers in eDominionClick, to a value from 0 to 4, just before they call
	/// RegionBtnClicked.
	/// </summary>
	public int region;

	private int finalRegion;
	private mIsoObjectExt selectedRegion;
	private GameObject dominionPrefab;
	/// <summary>
	/// Armed just before each fade; SwitchDominion does nothing unless it is armed, and it disarms
	/// it first.
	/// </summary>
	private static bool startTick = false;

	/// <summary>
	/// Indexed by region in Init and SetDominionUnlockDialogText.
	/// </summary>
	private string[] dominionLabelKeys 	= 
	{
		"KEY_FAIRWOODS",
		"KEY_ALDSHORE",
		"KEY_NEWCREST",
		"KEY_WINTERMOTH",
		"KEY_STONELAND"
	};

	public void Open()
	{
		if(!isOpen)
		{
			dominionPrefab = NGUITools.AddChild(UICamera.mainCamera.gameObject, Resources.Load("Dominion") as GameObject);
			Singleton<cViewStack>.Instance.PushView(dominionPrefab, Close, ViewScreen.FullScreenBlurr);
		}

		isOpen = true;

		if (!Singleton<cData>.Instance.GameData.IsSpyMode)
			Singleton<cHUD>.Instance.DisableHud();

		Init();
	}

	private void Init()
	{

		Singleton<cLocale>.Instance.SetLabelString("KEY_DOMINION", Singleton<rDominion>.Instance.dominionMainLabel);

		// Regions above the player's level keep the prefab's button state; reachable ones show the
		// enabled button and, if not yet owned, their gem price.
		for(int i = 0; i < Singleton<cData>.Instance.GameData.FarmRegions.Count; i++)
		{
			mIsoObjectExt regionObj = Singleton<cData>.Instance.GameData.FarmRegions[i] as mIsoObjectExt;

			if(Singleton<cData>.Instance.GameData.IsSpyMode)
			{
				DominionSpyView(regionObj, i);
			}
			else if(Singleton<cData>.Instance.PlayerData.Level >= regionObj.UnlockLevel)
			{
				if(!isPurchased(regionObj))
				{
					Singleton<rDominion>.Instance.dimonds[i].SetActive(true);
					UILabel dimondtext = Singleton<rDominion>.Instance.dimonds[i].GetComponentInChildren<UILabel>();
					dimondtext.text = regionObj.Diamonds.ToString();
				}
				else
				{
					Singleton<rDominion>.Instance.dimonds[i].SetActive(false);
				}

				Singleton<rDominion>.Instance.selectDominionBtn[i].SetActive(true);
				Singleton<rDominion>.Instance.selectDominionDisableBtn[i].SetActive(false);
			}

			// selectDominionLabel holds one more entry than FarmRegions: entry 0 gets the first
			// key once, and region i's localized name goes into entry i + 1.
			if(i == 0)
			{
				Singleton<cLocale>.Instance.SetLabelString(dominionLabelKeys[i], Singleton<rDominion>.Instance.selectDominionLabel[i]);
			}

			Singleton<rDominion>.Instance.selectDominionLabel[i + 1].text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(
                regionObj.MultiLingualItemName, regionObj.ItemName);

			Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", Singleton<rDominion>.Instance.levelsToUnlockText[i]);
			Singleton<rDominion>.Instance.levelsToUnlock[i].text = regionObj.UnlockLevel.ToString();
		}

		UpdateCrownPosition(Singleton<cData>.Instance.GameData.CurrentRegion);
	}

	private void DominionSpyView(mIsoObjectExt regionObj, int i)
	{
		Singleton<rDominion>.Instance.dimonds[i].SetActive(false);
		Singleton<rDominion>.Instance.selectDominionBtn[i].SetActive(false);
		Singleton<rDominion>.Instance.selectDominionDisableBtn[i].SetActive(false);
		NGUITools.SetActive(Singleton<rDominion>.Instance.selectDominionLabel[i+1].gameObject, false);

		// In spy mode only owned regions get a button and a name; everything else stays hidden.
		if(isPurchased(regionObj))
		{
			Singleton<rDominion>.Instance.selectDominionBtn[i].SetActive(true);
			NGUITools.SetActive(Singleton<rDominion>.Instance.selectDominionLabel[i+1].gameObject, true);
		}
	}

	public void RegionBtnClicked()
	{
		// Tapping the current region does nothing.
		if(region == Singleton<cData>.Instance.GameData.CurrentRegion)
		{
			return;
		}

		Singleton<cIsoUI>.Instance.DestroyAllProgressBars();
		Singleton<cIso>.Instance.EditPlistWithObject();

		// Region 0 counts as always owned, so it switches without a lookup; for other IDs, if no
		// entry in FarmRegions matches, nothing further happens.
		if(region == 0)
		{
			finalRegion = region;
			startTick = true;
			FadeInAndSwitchDominion();
		}
		else
		{
			mIsoObjectExt regionObj = null;

			for(int i = 0; i < Singleton<cData>.Instance.GameData.FarmRegions.Count; i++)
			{
				regionObj = Singleton<cData>.Instance.GameData.FarmRegions[i] as mIsoObjectExt;
				if(regionObj.RegionID == region)
				{
					SelectRegion(regionObj);
					break;
				}
			}
		}

	}

	private void SelectRegion(mIsoObjectExt regionObj)
	{
		selectedRegion = regionObj;
		if(isPurchased(regionObj))
		{
			finalRegion = regionObj.RegionID;
			startTick = true;
			FadeInAndSwitchDominion();
		}
		else
		{
			if(Singleton<cData>.Instance.GameData.IsSpyMode)
			{
				return;
			}

			// The dialog is pushed so that closing it runs CancelDialogClicked. The blocker is
			// raised 10 in depth here and lowered 10 there, so the two calls must stay paired.
			NGUITools.SetActive(Singleton<rDominion>.Instance.dominionDialog, true);
			Singleton<cViewStack>.Instance.PushView(Singleton<rDominion>.Instance.dominionDialog,CancelDialogClicked, ViewScreen.Dialog);

			Singleton<cLocale>.Instance.SetLabelString("KEY_UNLOCK", Singleton<rDominion>.Instance.dominionDialogOkLabel);

			// change depth to popup blocker
			NGUITools.AdjustDepth(Singleton<rDominion>.Instance.dominionBlocker, 10);
			SetDominionUnlockDialogText(selectedRegion);
		}
	}

	private bool isPurchased(mIsoObjectExt regionObj)
	{
		if(regionObj == null)
		{
			return false;
		}

		// Region 0 is owned without a counter check; any other region is owned once its item count
		// is above zero, and null is not owned.
		if(regionObj.RegionID == 0)
		{
			return true;
		}

		if(Singleton<cData>.Instance.PlayerData.ItemCounterDic.GetValue(regionObj.ItemID) > 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	private void LoadAnotherWorld()
	{
		Singleton<cGame>.Instance.CreateAndDestroyIsoWorld();
	}

	private void ScheduleLoadAnotherWorld()
	{
		// CurrentRegion and PlistName are set first so they are already in place when
		// CreateAndDestroyIsoWorld runs.
		Singleton<cData>.Instance.GameData.CurrentRegion = finalRegion;

		if (Singleton<cData>.Instance.GameData.IsSpyMode)
		{
			Singleton<cData>.Instance.GameData.PlistName = "VisitPlayer";
		}
		else
		{
			Singleton<cData>.Instance.GameData.PlistName = "CurrentPlayer.plist";
		}

		LoadAnotherWorld();
	}

	private void FadeInAndSwitchDominion ()
	{
		Singleton<SNSLoader>.Instance.Show(false);
		Singleton<cHUD>.Instance.hudRefs.isoTransitionFader.GetComponent<AnimateAlpha>().FadeIn(0, SwitchDominion);
	}

	public void SwitchDominion ()
	{
		if (startTick)
		{
		    // The flag is cleared first; then the map closes, the catalog is cleared and the world
		    // reloads, all before the loader shown in FadeInAndSwitchDominion is hidden.
		    startTick = false;
			Close();
            Singleton<cCatalog>.Instance.Clear();
            ScheduleLoadAnotherWorld();
			Singleton<SNSLoader>.Instance.Hide();
		}
	}

	public void BuyRegion()
	{
		// Uses selectedRegion from the last SelectRegion call, and the loader is shown before the
		// purchase is sent to cMarketServer.
		if(Singleton<cData>.Instance.PlayerData.Gems >= selectedRegion.Diamonds)
		{
			Singleton<SNSLoader>.Instance.Show(false);
			Singleton<cMarketServer>.Instance.DoPurchase(selectedRegion, 0, 1);
		}
		else
		{
			Singleton<cNeedCurrency>.Instance.ShowNeedDiamondsDlg(false);
		}
	}

	private void SetDominionUnlockDialogText(mIsoObjectExt regionObj)
	{
		// set the dialog text
		if(region != 0)
		{
			// Regions 3 and 4 swap keys: region 3 reads entry 4 and region 4 reads entry 3, while
			// others use their own index. The localized name then fills FMT_NAME, with the gem
			// price in FMT_GEMS.
			if(region == 3)
			{
				Singleton<cLocale>.Instance.SetLabelString(dominionLabelKeys[region + 1], Singleton<rDominion>.Instance.unlockDominionText);
			}
			else if(region == 4)
			{
				Singleton<cLocale>.Instance.SetLabelString(dominionLabelKeys[region - 1], Singleton<rDominion>.Instance.unlockDominionText);
			}
			else
			{
				Singleton<cLocale>.Instance.SetLabelString(dominionLabelKeys[region], Singleton<rDominion>.Instance.unlockDominionText);
			}

		    var replacements = new Dictionary<string, string>() {
		        {"FMT_NAME", Singleton<rDominion>.Instance.unlockDominionText.text},
                {"FMT_GEMS", regionObj.Diamonds.ToString()}
		    };

            Singleton<rDominion>.Instance.unlockDominionText.text = Singleton<cLocale>.Instance.GetStringWithFormat(
                                                                                "KEY_UNLOCK_DOMINION",
		                                                                        replacements);
		}
	}

	// show the selection glow and move the crown to the region
	private void UpdateCrownPosition(int region)
	{
		// region indexes both dominionSelectionGlow and kDominion.DOMINION_POSITIONS, so it must
		// lie from 0 to 4.
		NGUITools.SetActive(Singleton<rDominion>.Instance.dominionSelectionGlow[region].gameObject, true);
		Singleton<rDominion>.Instance.currentCrown.transform.localPosition = kDominion.DOMINION_POSITIONS[region];
	}

	// close everything
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(dominionPrefab);

		if (!Singleton<cData>.Instance.GameData.IsSpyMode)
		    Singleton<cHUD>.Instance.EnableHud();

        // The destroy waits a frame, so isOpen stays true until then.
        CloseNextFrame();
	}

	public void CancelDialogClicked()
	{
		Singleton<cViewStack>.Instance.PopView(Singleton<rDominion>.Instance.dominionDialog);
		NGUITools.SetActive(Singleton<rDominion>.Instance.dominionDialog, false);

		// change depth to back to normal
		NGUITools.AdjustDepth(Singleton<rDominion>.Instance.dominionBlocker, -10);
	}

    #region  Delegated Close Methods

    // called next frame, to access the GameObject if we want to
    void CloseNextFrame()
    {
        StartCoroutine(CloseNextFrameCoroutine(Singleton<rDominion>.Instance.gameObject));
    }

    // called NEXT frame
    IEnumerator CloseNextFrameCoroutine(GameObject go)
    {
        yield return null;
        isOpen = false;
        GameObject.Destroy(go);
		GenericHelper.FreeMemory ();
    }

    #endregion
}
