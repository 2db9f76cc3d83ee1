using System.Collections.Generic;

/// <summary>
/// Tells the player that a quest needs more attack or defence than the army has, and offers the
/// army market, where weapons and armour raise both.
/// </summary>
public class cRequiredItemView : Singleton<cRequiredItemView>
{
	protected cRequiredItemView()
	{
	}

	public void Open(int requiredAttack, int requiredDefense, int attack, int defense)
	{
		string text = Singleton<cLocale>.Instance.GetString("KEY_ATTACK") + ": " + attack + "/" + requiredAttack + "\n"
			+ Singleton<cLocale>.Instance.GetString("KEY_DEFENSE") + ": " + defense + "/" + requiredDefense;
		Singleton<cYesNoDialog>.Instance.ShowText("KEY_REQUIRED_ITEMS", text, "KEY_MARKET", "KEY_NO", OpenArmyMarket, null);
	}

	public void OpenArmyMarket()
	{
		Singleton<cHubHUD>.Instance.OpenArmyMarket();
	}
}
