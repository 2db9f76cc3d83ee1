/*
 * Decides when to ask the server for a level-up, turns the result into view data, and opens and
 * later closes the level-up dialog. CheckForLevelUp calls cLevelUpServer.LevelUp, whose completion
 * handler calls LevelUpComplete, which opens cLevelUpView. viewData is shared state:
 * LevelUpComplete creates it before the Add helpers write into it, and CloseLevelUpDialog clears
 * it. Close closes through a coroutine that waits two end-of-frame yields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cLevelUp : Singleton<cLevelUp>
{
    private mLevelUpViewData viewData;

    private void OnLevelUpCompleted()
    {
    }

    public void CheckForLevelUp()
    {
        // In tutorial mode this check returns early; CheckForLevelUpInTutorial sends the request
        // without the experience and cap checks.
        if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
        {
            return;
        }
        // make sure not in max level, wait until server gets back
        if (Singleton<cData>.Instance.PlayerData.Experience >= Singleton<cData>.Instance.GameData.ExpToNextLevel &&
            Singleton<cData>.Instance.PlayerData.Level < Singleton<cData>.Instance.GameData.MaxLevelCap)
        {
            Singleton<cLevelUpServer>.Instance.LevelUp();
        }
    }

    public void CheckForLevelUpInTutorial()
    {
        Singleton<cLevelUpServer>.Instance.LevelUp();
    }

    public void LevelUpComplete(int gainedGems, int gainedSkillPoints, int gainedFarmPlots)
    {
        viewData = new mLevelUpViewData();
        // By this point, cLevelUpServer has already applied the server's user data, so Level is
        // the new level.
        viewData.playerLevel = Singleton<cData>.Instance.PlayerData.Level;
        viewData.gemsCount = gainedGems;
        viewData.skillPointsCount = gainedSkillPoints;
        viewData.unlockedItems = new List<mIsoObjectExt>();

        mGameData gameData = Singleton<cData>.Instance.GameData;

        // When farm plots were gained, the first farm-plot item in the real-estate catalog is
        // added first, so it leads the list.
        if (gainedFarmPlots > 0)
        {
            AddFarmPlot(gameData.RealEstateItems);
        }
        AddUnlockedItems(gameData.WeaponItems);
        AddUnlockedItems(gameData.ArmorItems);
        AddUnlockedItems(gameData.VehicleItems);
        AddUnlockedItems(gameData.RealEstateItems);
        AddUnlockedItems(gameData.DefenseItems);
        AddUnlockedItems(gameData.DecorItems);
        AddUnlockedItems(gameData.GroundsItems);
        AddUnlockedItems(gameData.CropItems);

        // Passed false here; CloseLevelUpDialog passes true to restore the 2D camera.
        Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);

        Singleton<cLevelUpView>.Instance.Open(viewData);
        OnLevelUpCompleted();
    }

    private void AddUnlockedItems(Dictionary<string, object> categoryItems)
    {
        foreach (KeyValuePair<string, object> item in categoryItems)
        {
            mIsoObjectExt isoObject = (mIsoObjectExt)item.Value;
            // An item is listed when it unlocks exactly at the new level, is not VIP, and has a
            // nonzero IsVisible. Every catalog value must be an mIsoObjectExt, or the cast throws.
            if (isoObject.UnlockLevel == viewData.playerLevel && !isoObject.IsVip && isoObject.IsVisible != 0)
            {
                viewData.unlockedItems.Add(isoObject);
            }
        }
    }

    private void AddFarmPlot(Dictionary<string, object> realEstateItems)
    {
        foreach (KeyValuePair<string, object> item in realEstateItems)
        {
            mIsoObjectExt isoObject = (mIsoObjectExt)item.Value;
			if (isoObject.ItemType == (int) kServer.TYPE_FARM_PLOTS)
            {
                viewData.unlockedItems.Add(isoObject);
                // Only the first farm-plot item found is added.
                break;
            }
        }
    }

    public void Close()
    {
        CloseNextFrame();
    }

    // This delay is a workaround for: NGUI-1866 Widget Grid Sorting causes one frame delay for updating at center
    private void CloseNextFrame()
    {
        StartCoroutine(CloseNextFrameCoroutine());
    }

    private IEnumerator CloseNextFrameCoroutine()
    {
        // Two end-of-frame waits before the dialog closes.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        CloseLevelUpDialog();
    }

    public void CloseLevelUpDialog()
    {
        if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
        {
            Singleton<cTutorialNew>.Instance.LevelUpClosed();
        }

        // restore 2d camera
        Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);

        Singleton<cLevelUpView>.Instance.Close();
        viewData = null;
        // Called after the dialog and its data are released.
        GenericHelper.FreeMemory();
    }
}
