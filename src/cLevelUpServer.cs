/*
 * Sends the level-up request and applies the response. Gems and skill points gained are found by
 * comparing values before and after UpdateUserData. Level thresholds, bounty, soldier price and
 * farm-plot limits are stored in GameData. After that, cLevelUp shows the dialog and the goals and
 * HUD are refreshed.
 */
using System.Collections.Generic;

public class cLevelUpServer : Singleton<cLevelUpServer>
{

    private const string LEVEL_UP_URL = "lu/f/";


    public void LevelUp()
    {
        string url = LEVEL_UP_URL + Singleton<cData>.Instance.GameData.UniqueId;
        Singleton<cServer>.Instance.SendGetRequest(url, LevelUpComplete, LevelUpFailed, kServer.REQUEST_TYPE.None, false);
    }

    public void LevelUpComplete(Dictionary<string, object> responseDict)
    {
        Dictionary<string, object> userData = GenericHelper.GetDictionary("i4", responseDict);
        // Counts are read before UpdateUserData so the gain can be taken as a difference; 40 gems
        // before and 55 after give 15.
        int oldGemsCount = Singleton<cData>.Instance.PlayerData.Gems;
        int oldSkillPointsCount = Singleton<cData>.Instance.PlayerData.SkillPoints;
        Singleton<cData>.Instance.UpdateUserData(userData, false);
        int addedGems = Singleton<cData>.Instance.PlayerData.Gems - oldGemsCount;
        int addedSkillPoints = Singleton<cData>.Instance.PlayerData.SkillPoints - oldSkillPointsCount;

        mGameData gameData = Singleton<cData>.Instance.GameData;
        gameData.ExpCurrentLevel = GenericHelper.GetInt("i32", responseDict);
        gameData.ExpToNextLevel = GenericHelper.GetInt("i33", responseDict);
        gameData.MinimumBounty = GenericHelper.GetInt("i314", responseDict);
        gameData.SoldierPrice = GenericHelper.GetInt("i199", responseDict);
        int oldFarmPlotLimit = gameData.FarmPlotLimit;
        int newFarmPlotLimit = GenericHelper.GetInt("i183", responseDict);
        // The difference must be taken before FarmPlotLimit is overwritten; a limit going from 4
        // to 5 gives 1, and 0 shows no farm plot in the dialog.
        int gainedFarmPlot = newFarmPlotLimit - oldFarmPlotLimit;
        gameData.FarmPlotLimit = newFarmPlotLimit;
        gameData.FarmPlotNextLevel = GenericHelper.GetInt("i184", responseDict);

        // Called only after GameData holds the new values.
        Singleton<cLevelUp>.Instance.LevelUpComplete(addedGems, addedSkillPoints, gainedFarmPlot);
        Singleton<cGoals>.Instance.CreateFilteredActiveGoalsListToDisplay();
        Singleton<cHUD>.Instance.UpdateGoalsCountNotification();
        Singleton<cHUD>.Instance.RefreshHudLabels();

        // The item-pack validity check is skipped during the tutorial.
        if (!Singleton<cTutorialNew>.Instance.IsTutorialMode())
        {
            Singleton<cLiveOpsHUD>.Instance.CheckItemPackValidity();
        }
    }

    public void LevelUpFailed()
    {

    }
}
