using System.Collections.Generic;

/// <summary>
/// The daily login bonus. The loading reply carries it in GameData.DailyBonusDict (GSI_DAILY_BONUS_DATA:
/// the bonus day, its type and amount), already credited to the player; the dialog shows it once,
/// then the HUD goes on to its priority items as it does when there is no bonus.
/// </summary>
public class cDailyBonus : Singleton<cDailyBonus>
{
	private bool isShown;

	protected cDailyBonus()
	{
	}

	public bool CheckForDailyBonus()
	{
		if (isShown)
			return false;

		Dictionary<string, object> bonusDict = Singleton<cData>.Instance.GameData.DailyBonusDict;
		return bonusDict != null && GenericHelper.GetInt(kServer.GSI_DAILY_BONUS_AMOUNT, bonusDict) > 0;
	}

	public void Open()
	{
		Dictionary<string, object> bonusDict = Singleton<cData>.Instance.GameData.DailyBonusDict;
		isShown = true;

		Singleton<cAudioUtilities>.Instance.PlaySfxCoins();
		string text = Singleton<cLocale>.Instance.GetString("KEY_DAY") + " " + GenericHelper.GetInt(kServer.GSI_CURRENT_BONUS_DAY, bonusDict) + ": "
			+ GenericHelper.GetInt(kServer.GSI_DAILY_BONUS_AMOUNT, bonusDict);
		Singleton<cCommonDialog>.Instance.ShowText(Singleton<cLocale>.Instance.GetString("KEY_DAILY_BONUS"), text, cCommonDialog.dialogButtonType.Ok, Close);
	}

	public void Close()
	{
		Singleton<cHUD>.Instance.ShowPriorityItems();
	}
}
