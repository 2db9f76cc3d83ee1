/*
 * Builds and maintains the champions panel. Open instantiates the ChampionsPanel prefab under the
 * HUD camera, caches its rChampionsPanel component and fills five cards through LoadChampions.
 * Card i is paired with slot type i, a label key, the player's hero in that slot and an unlock
 * level from game data. PopulateChampionCard then sets the card to a locked, empty or filled
 * state. While a panel exists, Update rescales the card container every frame. Close destroys the
 * instance and clears both fields, and UpdateChampionSlots reruns LoadChampions on the open panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class cChampionsPanelView : Singleton<cChampionsPanelView> {
	protected cChampionsPanelView() {
		
	}
	
	/// <summary>
	/// Null whenever no panel is open; Update and Close test it before touching the panel.
	/// </summary>
	private rChampionsPanel championsPanelRef;
	private GameObject championsPanel;
	
	
	public void Open()
	{	
		championsPanel = (GameObject)Instantiate(Resources.Load("ChampionsPanel"));
		// Parenting to the HUD camera and then resetting local position and scale puts the panel
		// at the camera's origin at unit scale.
		championsPanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		championsPanel.transform.localPosition = Vector3.zero;
		championsPanel.transform.localScale = Vector3.one;
		championsPanelRef = championsPanel.GetComponent<rChampionsPanel>();
		championsPanelRef.guidanceLabel.text = "These heroes will be your champions in battle";
		// LoadChampions reads championsPanelRef, so it must run after the GetComponent above.
		LoadChampions();
	}
	
	public void Update()
	{
		if(championsPanelRef != null)
		{
			// The scale is the reference sprite width over 1152, so a width of 1152 gives 1.0 and
			// 576 gives 0.5. The two-argument Vector3 leaves z at 0.
			float panelScale = (championsPanelRef.referenceSprite.width * 1.0f)/ 1152.0f;
			championsPanelRef.championCardsContainer.transform.localScale = new Vector3(1.0f * panelScale,1.0f * panelScale);
		}
	}
	
	public void LoadChampions()
	{
		// These arrays are parallel: index i gives the slot type, its label key, the player's hero
		// and its unlock level, and card i of championCardList, which needs at least five entries.
		int[] championTypeList = new int[] {0, 1, 2, 3, 4};
		string[] championNamesList = new string[] {"KEY_LEFT_GUARDIAN","KEY_LEFT_HAND", "KEY_LEADER", "KEY_RIGHT_HAND", "KEY_RIGHT_GUARDIAN"};
		mPlayer playerData = Singleton<cData>.Instance.PlayerData;
		mHero[] champions = new mHero[] {playerData.LeftGuardian, playerData.LeftHand, playerData.Leader, playerData.RightHand, playerData.RightGuardian};		
		
		mGameData gameData = Singleton<cData>.Instance.GameData;
		// The leader entry is 0, so for any player level of 0 or more that slot is never locked.
		int[] unlockLevel = new int [] {gameData.LeftGuardUnlockLevel, gameData.LeftHandUnlockLevel, 0, gameData.RightHandUnlockLevel, gameData.RightGuardUnlockLevel};
		
		for(int championIndex=0;championIndex < championTypeList.Length; championIndex++)
		{
			rChampionCard card = championsPanelRef.championCardList[championIndex].GetComponent<rChampionCard>();
			card.championType = championTypeList[championIndex];
			Singleton<cLocale>.Instance.SetLabelString(championNamesList[championIndex], card.championTypeLabel);
			// A slot is locked only when its unlock level exceeds the player level. With an unlock
			// level of 10, a level 9 player sees a locked card and a level 10 player an open one.
			bool cardLocked = unlockLevel[championIndex] > Singleton<cData>.Instance.PlayerData.Level ? true : false;
			PopulateChampionCard(champions[championIndex], card, cardLocked, unlockLevel[championIndex]);
		}
	}
	
	/// <summary>
	/// Locked wins over the champion check, so a hero stored in a locked slot is still drawn as
	/// locked. Each branch sets every shared widget and the assign button itself, so a card reused
	/// by a reload ends in the right state whatever it showed before.
	/// </summary>
	public void PopulateChampionCard(mHero champion, rChampionCard championCard, bool isLocked, int unlockLevel)
	{
		// The hero, or null, is stored on the card in every state; OpenHeroDetailView reads it
		// later.
		championCard.champion = champion;
		if(isLocked)
		{
			NGUITools.SetActive(championCard.questionMarkImage.gameObject, false);
			NGUITools.SetActive(championCard.championNamePlaceholder.gameObject, false);
			NGUITools.SetActive(championCard.championImage.gameObject, false);
			NGUITools.SetActive(championCard.attackDefensePlaceholder.gameObject, false);
			NGUITools.SetActive(championCard.cardFrame.gameObject, false);
			foreach(UISprite orderIcon in championCard.orderIcons)
			{
				NGUITools.SetActive(orderIcon.gameObject, false);
			}
			NGUITools.SetActive(championCard.infoButton.gameObject, false);
			NGUITools.SetActive(championCard.championSlotBackground.gameObject, true);
			championCard.championSlotBackground.color = kAltarOfHeroes.BASE_COLORS[0];
			
			NGUITools.SetActive(championCard.defaultChampionImage.gameObject, true);
			NGUITools.SetActive(championCard.lockImage.gameObject, true);
			NGUITools.SetActive(championCard.guidanceLabel.gameObject, true);
			// Only the locked state turns the assign button component off; the other two states
			// turn it on.
			championCard.assignButton.enabled = false;
			Dictionary<string, string> formatTextDict = new Dictionary<string, string>();	
			// The unlock level is substituted under FMT_UNLOCK_LEVEL into the localised
			// KEY_UNLOCK_AT_LEVEL text.
			formatTextDict.Add("FMT_UNLOCK_LEVEL", unlockLevel.ToString());
			championCard.guidanceLabel.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_UNLOCK_AT_LEVEL",formatTextDict);
		}
		else if(champion == null)
		{
			NGUITools.SetActive(championCard.lockImage.gameObject, false);
			NGUITools.SetActive(championCard.championNamePlaceholder.gameObject, false);
			NGUITools.SetActive(championCard.championImage.gameObject, false);
			NGUITools.SetActive(championCard.attackDefensePlaceholder.gameObject, false);
			NGUITools.SetActive(championCard.cardFrame.gameObject, false);
			foreach(UISprite orderIcon in championCard.orderIcons)
			{
				NGUITools.SetActive(orderIcon.gameObject, false);
			}
			NGUITools.SetActive(championCard.infoButton.gameObject, false);
			NGUITools.SetActive(championCard.championSlotBackground.gameObject, true);
			
			championCard.championSlotBackground.color = kAltarOfHeroes.BASE_COLORS[0];
			NGUITools.SetActive(championCard.defaultChampionImage.gameObject, true);
			NGUITools.SetActive(championCard.questionMarkImage.gameObject, true);
			NGUITools.SetActive(championCard.guidanceLabel.gameObject, true);
			championCard.assignButton.enabled = true;
			championCard.guidanceLabel.text = Singleton<cLocale>.Instance.GetString("KEY_ASSIGN");
		}
		else
		{
			NGUITools.SetActive(championCard.defaultChampionImage.gameObject, false);
			NGUITools.SetActive(championCard.questionMarkImage.gameObject, false);
			NGUITools.SetActive(championCard.guidanceLabel.gameObject, false);
			NGUITools.SetActive(championCard.lockImage.gameObject, false);
			
			NGUITools.SetActive(championCard.cardFrame.gameObject, true);
			
			NGUITools.SetActive(championCard.championSlotBackground.gameObject, true);
			// Grade is 1-based: grade 1 uses BASE_COLORS[0] and grade 3 uses BASE_COLORS[2]. Grade
			// must lie between 1 and the table length.
			championCard.cardFrame.color = kAltarOfHeroes.BASE_COLORS[champion.Grade-1];
			championCard.championSlotBackground.color = kAltarOfHeroes.BASE_COLORS[champion.Grade -1];
			NGUITools.SetActive(championCard.championNamePlaceholder.gameObject, true);
			NGUITools.SetActive(championCard.championImage.gameObject, true);
			NGUITools.SetActive(championCard.attackDefensePlaceholder.gameObject, true);
			// Earlier order icons are turned off first, so only the current order's icon stays on.
			foreach(UISprite orderIcon in championCard.orderIcons)
			{
				NGUITools.SetActive(orderIcon.gameObject, false);
			}
			// Order is also 1-based, so order 1 lights orderIcons[0].
			NGUITools.SetActive(championCard.orderIcons[champion.Order-1].gameObject, true);
			championCard.assignButton.enabled = true;
			NGUITools.SetActive(championCard.infoButton.gameObject, true);
			
			championCard.championNameLabel.text = champion.GetModifiedHeroName();
			championCard.attackLabel.text = champion.Attack.ToString();
			championCard.defenseLabel.text = champion.Defense.ToString();
			championCard.attackLabel.text = champion.Attack.ToString();
			championCard.skillLabel.text = champion.GetHeroSkillName();
			championCard.championImage.mainTexture = champion.GetImageNameAccToEvolution();
		}
	}
	
	public void UpdateChampionSlots()
	{
		// Rebuilds every card on the panel already open, so Open must have run first.
		LoadChampions();
	}
	
	public void Close()
	{
		if(championsPanelRef != null)
		{
			// Clearing the reference stops Update from touching the destroyed panel; calling Close
			// with nothing open has no effect.
			championsPanel = null;
			Destroy(championsPanelRef.gameObject);
			championsPanelRef = null;
		}
	}
	
	/// <summary>
	/// Read-only access to the open panel's references; null while closed.
	/// </summary>
	public rChampionsPanel ChampionsPanelRef { 
		get { 
			return this.championsPanelRef;
		} 
	}
}
