using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The loot panel shown when the chest of a completed quest opens: the chest's gold and, when one
/// was found, the hero. Closing it shows the hub completion screen if the quest finished the hub.
/// </summary>
public class cQuestRewardPanel : Singleton<cQuestRewardPanel>
{
	GameObject questRewardPanel;
	public rQuestRewardPanel questRewardPanelRef;
	bool isHubCompleted;

	protected cQuestRewardPanel()
	{
	}

	/// <summary>
	/// rewardedHero is null when the quest found no hero. In the tutorial the quest always finds
	/// one, and the tutorial points at the close button.
	/// </summary>
	public void Open(mHero rewardedHero, int chestRewardedGold, bool isHubCompleted)
	{
		this.isHubCompleted = isHubCompleted;

		questRewardPanel = Instantiate(Resources.Load("QuestRewardPanel")) as GameObject;
		Singleton<cViewStack>.Instance.PushView(questRewardPanel, Close, ViewScreen.Dialog);
		questRewardPanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		questRewardPanel.transform.localPosition = Vector3.zero;
		questRewardPanel.transform.localScale = Vector3.one;
		questRewardPanelRef = questRewardPanel.GetComponent<rQuestRewardPanel>();
		// Taps must not reach the hub map under the panel until it closes.
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);

		Dictionary<string, string> replacementDictionaryGold = new Dictionary<string, string>();
		replacementDictionaryGold.Add("FMT_GOLD", chestRewardedGold.ToString());
		questRewardPanelRef.goldLabel.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_GOLD_EARNED", replacementDictionaryGold);

		NGUITools.SetActive(questRewardPanelRef.heroContainer, rewardedHero != null);
		if (rewardedHero != null)
		{
			questRewardPanelRef.heroNameLabel.text = rewardedHero.GetModifiedHeroName();
			questRewardPanelRef.heroImage.mainTexture = rewardedHero.GetImageNameAccToEvolution();
		}

		if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			Singleton<cTutorialNew>.Instance.QuestComplete();
		}
	}

	public void Close()
	{
		if (questRewardPanel == null)
		{
			return;
		}

		Singleton<cViewStack>.Instance.PopView(questRewardPanel);
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);

		// The tutorial moved its fade under this panel; it takes it back before the panel goes,
		// and the player returns to the camp with the hero found.
		if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			Singleton<cTutorialNew>.Instance.QuestClosed();
			Singleton<cHubMapPanel>.Instance.IsChestDropAnimationInProgress = false;
			Singleton<cHubHUD>.Instance.Close();
		}

		Destroy(questRewardPanel);
		questRewardPanel = null;
		questRewardPanelRef = null;

		if (isHubCompleted)
		{
			Singleton<cHubMapPanel>.Instance.ShowHubCompletionScreen();
		}
	}
}
