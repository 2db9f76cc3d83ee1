using System.Linq;
using UnityEngine;
using Xunit;

// J67: the first-run tutorial, from a new player's first start, tapped through as the player would.
public class TutorialTests : GameTest
{
	static cTutorialNew Tutorial { get { return Singleton<cTutorialNew>.Instance; } }
	static rTutorial View { get { return Singleton<cTutorialViewNew>.Instance.refTutorial; } }

	static void Tap<T>(System.Action<T> tap, int frames = 120) where T : MonoBehaviour
	{
		tap(new GameObject(typeof(T).Name).AddComponent<T>());
		EngineLoop.RunFrames(frames);
	}

	// A market card the tutorial's arrow points at, tapped.
	static void TapCardUnder(GameObject arrow)
	{
		GameObject card = arrow.transform.parent.gameObject;
		card.GetComponent<eMarketBaseItemClick>();
		EngineLoop.RunFrames(1);
		UICamera.Notify(card, "OnClick", null);
		EngineLoop.RunFrames(60);
	}

	[Fact]
	public void J67_ANewPlayerBuysCampSoldierAndEquipmentThroughTheTutorial()
	{
		Load();
		EngineLoop.RunFrames(200);
		Assert.True(Tutorial.IsTutorialStarted());
		Assert.Equal("\"KEY_TUTORIAL_INTRODUCTION\"", View.assistantMessage.text);
		eTutorial assistant = View.GetComponent<eTutorial>();

		// The camp: the assistant's two messages, the market, the tent card, its place on the map.
		Tap<eTutorial>(t => assistant.AssistantClicked());
		Tap<eTutorial>(t => assistant.AssistantClicked());
		Tap<eHUDClick>(t => t.MenuBtnClicked(), 60);
		TapCardUnder(View.selectInfantryTentArrow);
		Assert.False(View.infantryTentPopup.activeSelf);
		Tap<eIsoDlgTaps>(t => t.PlaceTap());
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.PurchaseSoldier, Tutorial.tutorialStep);

		// A soldier, then a weapon, an armour and a mount (placed on the map) from the army market.
		Tap<eTutorial>(t => assistant.AssistantClicked());
		Tap<eArmyMarketClick>(t => t.PurchaseSoldiers(), 10);
		Tap<eBuySoldiersDlg>(t => t.Buy());
		Tap<eTutorial>(t => assistant.AssistantClicked());
		foreach (GameObject arrow in new[] { View.selectWeaponArrow, View.selectArmourArrow, View.selectMountArrow })
		{
			TapCardUnder(arrow);
			Tap<eMultiPurchaseDlg>(t => t.Buy());
		}
		Assert.False(View.mountPopup.activeSelf);
		Tap<eIsoDlgTaps>(t => t.PlaceTap());
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.IntermissionDoQuest, Tutorial.tutorialStep);
		Assert.Equal("\"KEY_TUTORIAL_SOLDIER_EQUIPPED\"", View.assistantMessage.text);

		// The next message sends the player to the quests.
		Tap<eTutorial>(t => assistant.AssistantClicked());
		Assert.Equal(cTutorialNew.TUTORIAL_STEP.GoToQuest, Tutorial.tutorialStep);
		Assert.False(Singleton<cPlayerPrefs>.Instance.IsTutorialCompleted);

		string uid = PlayerPrefs.GetString(kPlayerPrefs.UNIQUE_ID);
		string[] bought = server.Requests.Where(r => r.StartsWith("GET dp/f/" + uid + "/")).Select(r => r.Split('/')[3]).ToArray();
		Assert.Equal(new[] { "3001", "4301", "4001", "4101", "4201" }, bought);
		int[] owned = server.Player(uid).Inventory.Values.Select(i => i.ItemId).ToArray();
		Assert.All(new[] { 3001, 4001, 4101, 4201 }, id => Assert.Contains(id, owned));
		AssertNoException();
	}
}
