using System.Collections.Generic;

/// <summary>
/// Offered when energy or stamina is short and potions of that kind are held. For energy, Refill
/// turns on auto-drink, so the quest drinks the potions it needs (cHubServer sends the potion flag).
/// No request drinks a stamina potion, so the stamina dialog only tells how many are held.
/// </summary>
public class cRefillDialogView : Singleton<cRefillDialogView>
{
	public enum BoostType
	{
		Energy,
		Stamina
	}

	private BoostType boostType;
	private bool isFromBattle;

	protected cRefillDialogView()
	{
	}

	public void Open(BoostType type, bool isFromBattle = false)
	{
		this.boostType = type;
		this.isFromBattle = isFromBattle;

		mIsoObjectExt boost = (type == BoostType.Energy) ? Singleton<cData>.Instance.GameData.BoostEnergyObject : Singleton<cData>.Instance.GameData.BoostStaminaObject;
		Dictionary<string, string> fmtDict = new Dictionary<string, string>();
		fmtDict.Add("FMT_NUMBER", boost == null ? "0" : boost.OwnedCount.ToString());

		if (type == BoostType.Energy)
		{
			string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_REFILL_ENERGY_BY", fmtDict);
			Singleton<cYesNoDialog>.Instance.ShowText("KEY_REFILL", text, "KEY_REFILL", "KEY_NO", RefillTapped, RefillCancelTapped);
		}
		else
		{
			string text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_REFILL_STAMINA_BY", fmtDict);
			Singleton<cCommonDialog>.Instance.ShowText(Singleton<cLocale>.Instance.GetString("KEY_REFILL"), text, cCommonDialog.dialogButtonType.Ok, null);
		}
	}

	public void RefillTapped()
	{
		if (boostType != BoostType.Energy)
			return;

		Singleton<cData>.Instance.GameData.IsAutoDrinkEnable = true;
		Singleton<cPlayerPrefs>.Instance.IsAutoDrinkEnable = Singleton<cData>.Instance.GameData.IsAutoDrinkEnable;
		Singleton<cPlayerPrefs>.Instance.SavePrefs();
		if (!isFromBattle)
		{
			Singleton<cHubHUD>.Instance.ShowAutoDrinkBottle();
			Singleton<cHubMapPanel>.Instance.RunRefillEnergyAnimationAndCheckEventType(true);
		}
	}

	public void RefillCancelTapped()
	{
		if (!isFromBattle)
		{
			Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		}
	}
}
