/*
 * Runs the main game HUD: it fills resource, level and alliance labels from the shared player and
 * game data, shows notification badges, animates the HUD and its "more" submenu, and routes button
 * clicks to other screens. Initialize must run after Awake has found the rHUD reference holder. It
 * sets isOpen, which RefreshHudLabels and SetName need before they touch any label. When the entry
 * scale tween from AnimateHudPosition completes, HudScaleAnimationComplete fills the special-icon
 * and market-banner priority queues and then shows one popup or the queued items. Tick is meant to
 * be called often; it acts at most once per wall-clock second, counting down stamina and energy
 * regeneration and the sale and item pack timers. The handlers for the editor buttons change the
 * scale, sprite offset and footprint of the object selected in the iso view and save its scale to
 * the live catalog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class cHUD : Singleton<cHUD>
{
	#region Variables
	/// <summary>
	/// Set true by Initialize; RefreshHudLabels and SetName leave the labels untouched while it is
	/// false.
	/// </summary>
	public bool isOpen = false;
	/// <summary>
	/// Cleared by Initialize; nothing else in this class reads or sets it.
	/// </summary>
	public bool isOfferShown = false;
	
	private rOfferIcon rOfferIcon;
		
	/// <summary>
	/// Reference time for Tick; only differences between two readings are used, so the fixed hour
	/// in it does not change the once-per-second gating.
	/// </summary>
	private DateTime epochStart;
	/// <summary>
	/// Whole-second reading from the last Tick that did any work; it starts at 0, so the first Tick
	/// always passes the gate.
	/// </summary>
	private int prevTime;
	/// <summary>
	/// Latest whole-second reading taken in Tick.
	/// </summary>
	private int timestamp;

	public rHUD hudRefs;
	/// <summary>
	/// The mask texture and shader are copied from hudRefs in Initialize and passed to
	/// GenericHelper.MaskTexture when the hero portrait is drawn.
	/// </summary>
	private UITexture mask;
	private Shader shader;
	
	/// <summary>
	/// Guards the two submenu slide coroutines so a second slide cannot start during the 0.13
	/// second one that is running.
	/// </summary>
	private bool isAnimationPlaying = false;

	/// <summary>
	/// Kind of special icon the HUD currently holds; UpdateSpecialIconType writes it and
	/// CompareSpecialIconType reads it.
	/// </summary>
	public enum SpecialIconType
	{
		None,
		Summon,
		FreeSummon,
		ItemPack,
		GemSale}

	;

	private SpecialIconType specialIconType = SpecialIconType.None;
	#endregion Variables
	
	
	//------------------------------------------------ base funtions ---------------------------------
	protected cHUD() {} // guarantee this will be always a singleton only - can't use the constructor!
	
	
	/// <summary>
	/// Finds the rHUD instance in the scene; every other method reads its UI parts through hudRefs,
	/// so this must run before any of them.
	/// </summary>
	public void Awake(){
		hudRefs = (rHUD) FindObjectOfType(typeof(rHUD));
	}
	
	
	/// <summary>
	/// Each listener added here is removed in OnDisable, so re-enabling the HUD does not register
	/// RefreshHudLabels or the feedback handler twice.
	/// </summary>
	void OnEnable(){
		Singleton<cMyAllianceUpdated>.Instance.OnAllianceLeave.AddListener(RefreshHudLabels);
		Singleton<cInbox>.Instance.OnPlayerKicked.AddListener(RefreshHudLabels);
		Singleton<cJoinAlliance>.Instance.OnAllianceJoined.AddListener(RefreshHudLabels);		
		Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance.AddListener(RefreshHudLabels);
		Singleton<cUserFeedback>.Instance.onNotificationCountUpdated.AddListener(UpdateUserFeedbackNotificationCount);
		// Asks for the feedback count now; the answer is expected through
		// onNotificationCountUpdated, which was just subscribed above.
		Singleton<cUserFeedback>.Instance.FetchNotificationCount();
	}
	
	/// <summary>
	/// Shows the feedback badge with the given text, or hides it when the count is exactly the
	/// string "0".
	/// </summary>
	public void UpdateUserFeedbackNotificationCount(string count){
		// This is an exact string test, so a value such as "00" or an empty string still shows the
		// badge.
		if(count == "0"){
			hudRefs.userFeedbackNotificationBubble.SetActive(false);
			return;
		}
		else{
			hudRefs.userFeedbackNotificationBubble.SetActive(true);
		}
		hudRefs.userFeedbackNotificationCount.text = count;
	}
	
	void OnDisable(){
		Singleton<cMyAllianceUpdated>.Instance.OnAllianceLeave.RemoveListener(RefreshHudLabels);
		Singleton<cInbox>.Instance.OnPlayerKicked.RemoveListener(RefreshHudLabels);
		Singleton<cJoinAlliance>.Instance.OnAllianceJoined.RemoveListener(RefreshHudLabels);	
		Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance.RemoveListener(RefreshHudLabels);
		Singleton<cUserFeedback>.Instance.onNotificationCountUpdated.RemoveListener(UpdateUserFeedbackNotificationCount);
	}
	
	/// <summary>
	/// Fades the HUD in and hides the iso editor controls, then sets the reference time that Tick
	/// measures from.
	/// </summary>
	void Start(){		
		EnableHud();
		DisableIsoEditor();
		epochStart = new System.DateTime (1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
	}
	
	/// <summary>
	/// Call order matters here: isOpen is set before RefreshHudLabels so the labels are filled, and
	/// the mask and shader are cached before SetHeroImage, which uses them through CreateHero.
	/// </summary>
	public void Initialize(){
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_DOMINION", hudRefs.dominionLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MARKET", hudRefs.menuBtnLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BATTLE", hudRefs.attackBtnLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_QUESTS", hudRefs.QuestsBtnLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_MORE", hudRefs.moreBtnLabel);	
		// Appended after SetLabelString has set the localized text, so the battle button ends with
		// the localized exclamation mark.
		hudRefs.attackBtnLbl.text += Singleton<cLocale>.Instance.GetString("KEY_EXCLAMATION_MARK");
		hudRefs.playerNameLbl.text = Singleton<cData>.Instance.PlayerData.PlayerName;		
		
		this.isOpen = true;
		
		RefreshHudLabels ();
		UpdateNewsCountNotification();
		UpdateGoalsCountNotification();
		// Sets the start size for the entry tween; AnimateHudPosition later scales this same
		// transform back to Vector3.one.
		hudRefs.topLeftItems.parent.localScale = new Vector3(5.0f,5.0f,0.0f);
		isOfferShown = false;

		shader = hudRefs.shader;
		mask = hudRefs.mask;		
		
		SetHeroImage();
		ShowPlayerLeague();
		
		Singleton<cSummon>.Instance.CheckSummonTier ();
		
		Singleton<cLiveOpsHUD>.Instance.SetLiveOpsTimers ();
	}
	
	/// <summary>
	/// Category and Division are used as 1-based indexes, so Category 1 picks the first text holder
	/// and Division 3 picks ROMAN_NUMERALS[2]; a value of 0 would give an index of -1.
	/// </summary>
	private void ShowPlayerLeague(){
		mLeague leagueDetails = GenericHelper.GetValue<string, mLeague>(Singleton<cData>.Instance.GameData.LeaguesData,Singleton<cData>.Instance.PlayerData.CurrentLeague);
		hudRefs.leagueBadgeImage.mainTexture = Singleton<cCatalog>.Instance.GetImage(leagueDetails.ImageDic);
		hudRefs.leagueBadgeTextHolder.mainTexture = Resources.Load(kLeaderboard.LEAGUE_TEXTHOLDERS[leagueDetails.Category-1]) as Texture;
		hudRefs.leagueSubCategoryLabel.text = kLeaderboard.ROMAN_NUMERALS[leagueDetails.Division-1];
	}
	
	
	/// <summary>
	/// Shows the hero portrait when the player has a leader and shows the placeholder image when
	/// there is none.
	/// </summary>
	public void SetHeroImage(){
		if(Singleton<cData>.Instance.PlayerData.Leader!=null){
			NGUITools.SetActive(hudRefs.heroImage.transform.parent.gameObject,true);
			NGUITools.SetActive(hudRefs.noHeroImage.gameObject,false);
			// Resets the position first because CreateHero moves the portrait relative to its
			// current spot; without the reset, each call would push the portrait further.
			hudRefs.heroImage.transform.localPosition = kHud.HUD_HERO_DEFAULT_POS;
			CreateHero(hudRefs.heroImage);
		}
		else{
			NGUITools.SetActive(hudRefs.heroImage.transform.parent.gameObject,false);
			NGUITools.SetActive(hudRefs.noHeroImage.gameObject,true);	
		}
	}
	
	/// <summary>
	/// Draws the leader's evolution image into the given texture, masks it, and shifts it by -0.37
	/// times the evolution offset; it returns the texture, or null when there is no leader.
	/// </summary>
	Texture CreateHero(UITexture heroSprite){
		mHero Hero = Singleton<cData>.Instance.PlayerData.Leader;

		if(Hero==null)
			return null;
		Texture imageName = Hero.GetImageNameAccToEvolution();
		heroSprite.mainTexture = imageName;
		float Xoff = 0;
		float Yoff = 0;
		Xoff = Hero.GetImageOffsetsAccToEvolution().x;
		Yoff = Hero.GetImageOffsetsAccToEvolution().y;
		GenericHelper.MaskTexture(heroSprite, mask, new Vector2(Xoff, Yoff), shader);
		// An offset of (10, -20) moves the portrait by (-3.7, +7.4) from the default position; z
		// is taken from the world position.
		heroSprite.transform.localPosition = new Vector3(
			heroSprite.transform.localPosition.x + (Xoff *-0.37f),
			heroSprite.transform.localPosition.y + (Yoff *-0.37f),
			heroSprite.transform.position.z);
		return imageName;
	}
	
	//------------------------ functionality -------------------------
	public void PlusClicked(){
		// Editor control: grows the selected object by 0.1, for example 1.0 to 1.1, using its x
		// scale as the base. The same scale goes to the ghost box and the sprite, and the label
		// shows the bounds times the scale.
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			float newScale;
			newScale = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.sprite.getScaleX();
			newScale = newScale + 0.1f;
			// The ghost box is resized together with the sprite so that the two stay the same
			// size.
			Singleton<cIso>.Instance.isoLib.theIsoView.getGhostBoxSprite().Scale = newScale;
			Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.sprite.Scale = newScale;
			Vector2 bounds = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.sprite.GetBounds().size * newScale;
				
			hudRefs.isoObjectScale.text = bounds.ToString() + " x " + newScale;
			// Each press saves the catalog through SaveScaleInfo.
			SaveScaleInfo(newScale);	
		}
	}
	
	/// <summary>
	/// Saves the scale info to the live catalog. To be used while editing the assets.
	/// </summary>
	/// <param name="scale">Scale.</param>
	public void SaveScaleInfo(float scale){
		
		// Needs an existing live catalog entry for the item that is a Dictionary<string, object>;
		// otherwise the as-cast gives null and ContainsKey throws. The old CustomScale is removed
		// before Add because Add throws on a duplicate key.
		Dictionary<string, object> iconDetails = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.itemID.ToString())
						as Dictionary<string,object>;
			if(iconDetails.ContainsKey("CustomScale")){
				iconDetails.Remove("CustomScale");
			}
			iconDetails.Add("CustomScale", scale);
			// The entry is removed and added again under the same item id, then SaveLiveCatalog
			// writes the whole catalog.
			Singleton<cData>.Instance.GameData.LiveCatalogDictionary.Remove(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.itemID.ToString());
			Singleton<cData>.Instance.GameData.LiveCatalogDictionary.Add(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.itemID.ToString(), iconDetails);
			Singleton<cData>.Instance.SaveLiveCatalog();
	}
		
	/// <summary>
	/// Checks the scale if exits is live catalog.
	/// </summary>
	/// <param name="isoObject">ISO object.</param>
	public void CheckScale(IsoObject isoObject){
		// Applies a saved CustomScale to the object, if one exists; like SaveScaleInfo, it needs
		// the item to have a dictionary entry in the live catalog.
		Dictionary<string, object> iconDetails = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, (isoObject.userData as mIsoObjectExt).ItemID.ToString()) as Dictionary<string, object>;
		if(iconDetails.ContainsKey("CustomScale")){
			isoObject.sprite.Scale = GenericHelper.GetFloat("CustomScale", iconDetails);
		}
	}
	
	public void MinusClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			float newScale;
			newScale = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.sprite.getScaleX();
			// The scale is lowered only while it is above zero, and the check comes before the
			// subtraction, so 0.05 becomes -0.05.
			if(newScale>0){
				newScale = newScale - 0.1f;
				Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.sprite.Scale = newScale;
				Singleton<cIso>.Instance.isoLib.theIsoView.getGhostBoxSprite().Scale = newScale;
				Vector2 bounds = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.sprite.GetBounds().size * newScale;
				hudRefs.isoObjectScale.text = bounds.ToString() + " x " + newScale;	
			}
			// Runs whether or not a step was taken, so the unchanged value is written back when
			// the scale was not above zero.
			SaveScaleInfo(newScale);
		}
	}
	
	public void PlusOffsetYClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			float yOffset;
			yOffset = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset.y;
			// Offsets change in steps of 2, and the label shows half the raw value, so moving from
			// 4 to 6 shows "3"; the other three offset buttons work the same way.
			yOffset = yOffset + 2;	
			Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset = new Vector2(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset.x, yOffset);
			hudRefs.yOffsetLbl.text = (yOffset/2).ToString();
		}
	}
	
	public void MinusOffsetYClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			float yOffset;
			yOffset = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset.y;
			yOffset = yOffset - 2;	
			Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset = new Vector2(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset.x, yOffset);
			hudRefs.yOffsetLbl.text = (yOffset/2).ToString();
		}
	}
	
	public void PlusOffsetXClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			float xOffset;
			xOffset = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset.x;
			xOffset = xOffset + 2;
			Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset = new Vector2(xOffset, Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset.y);
			hudRefs.xOffsetLbl.text = (xOffset/2).ToString();
		}
	}
	
	public void MinusOffsetXClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			float xOffset;
			xOffset = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset.x;
			xOffset = xOffset - 2;
			Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset = new Vector2(xOffset, Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.spriteOffset.y);
			hudRefs.xOffsetLbl.text = (xOffset/2).ToString();
		}
	}		
	
	public void PlusRowsClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			float rows;			
			rows = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.x;
			rows = rows + 1;				
			Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size = new Vector2(rows, Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.y);
			hudRefs.rowsPivotLbl.text = (rows).ToString();
			// Adds one row to the footprint by appending a new list that copies the elements of
			// the first pivot row, so the new row matches row 0.
			Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.pivotRows.Add(new List<object>((List<object>)Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.pivotRows[0]));
		}
	}
	
	public void MinusRowsClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			// The row count never goes below 1; each removal drops the last pivot row.
			if(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.x > 1){
				float rows;			
				rows = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.x;
				rows = rows - 1;				
				Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size = new Vector2(rows, Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.y);
				hudRefs.rowsPivotLbl.text = (rows).ToString();
				Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.pivotRows.RemoveAt(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.pivotRows.Count-1);	
			}
		}
	}
	
	public void PlusColumnsClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			float columns;
			columns = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.y;
			columns = columns + 1;		
			Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size = new Vector2(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.x , columns);
			// A column is added by appending the first element of pivot row 0 to that row only;
			// the other rows do not get the new element.
			hudRefs.columnPivotLbl.text = columns.ToString();
			((List<object>)Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.pivotRows[0]).Add(((List<object>)Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.pivotRows[0])[0]);
		}
	}
	
	public void MinusColumnsClicked(){
		if(Singleton<cIso>.Instance.isoLib.theIsoView.getSelectedObject()!=null){
			// The column count never goes below 1; each removal drops the last element of pivot
			// row 0 only.
			if(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.y > 1){
				float columns;
				columns = Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.y;
				columns = columns - 1;		
				Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size = new Vector2(Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.size.x , columns);
				hudRefs.columnPivotLbl.text = columns.ToString();
				((List<object>)Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.pivotRows[0]).RemoveAt(((List<object>) Singleton<cIso>.Instance.isoLib.theIsoView.selectedObject.pivotRows[0]).Count-1);
			}	
		}
	}

	public void  SetName(string name) {
		// The name is shown only after Initialize has opened the HUD; an earlier call changes
		// nothing.
		if (this.isOpen) {
			this.hudRefs.playerNameLbl.text = name;
		}
	}
	
	void AnimateHudTransparency(){
		UIPanel panel = hudRefs.GetComponent<UIPanel>();
		// The alpha is set to 0 first so the half-second tween always fades the panel in from
		// fully transparent.
		panel.alpha = 0.0f;
		DOTween.To(() => panel.alpha, val => panel.alpha = val, 1.0f, 0.5f).Play();
	}

	/// <summary>
	/// Scales the top-left group from its current size, 5 after Initialize, to 1 over speed
	/// seconds, then runs HudScaleAnimationComplete.
	/// </summary>
	public void AnimateHudPosition(float speed=0.8f, float delay=0f)
	{
		// Setting up Animation Tween
		DOTween.Kill("HUD_POSITION_ANIM");
		// The tween with this id is killed first, so calling this again restarts the tween instead
		// of running two at once.
		hudRefs.topLeftItems.parent.DOScale(Vector3.one, speed).SetId("HUD_POSITION_ANIM").OnComplete(HudScaleAnimationComplete).Play();
	}

	
	/// <summary>
	/// After the entry tween finishes, this does nothing in tutorial mode. Otherwise it rebuilds
	/// both priority queues and then shows the first that applies: the announcement, the daily
	/// bonus, or the queued special items.
	/// </summary>
	void HudScaleAnimationComplete(){
		if(!Singleton<cTutorialNew>.Instance.IsTutorialMode()){
			Singleton<cEvent>.Instance.LaunchEvent();
			// Both queues are initialized before CheckAndAddItemsInPriorityQueue so the new
			// entries go into fresh queues.
			Singleton<cHUDSpecialIconPriorityQueue>.Instance.InitializePriorityQueue();
			Singleton<cMarketBannerPriorityQueue>.Instance.InitializePriorityQueue();
			CheckAndAddItemsInPriorityQueue();
			// At most one of these three branches runs, so the priority items are not shown on a
			// launch that shows the announcement or the daily bonus.
			if(Singleton<cAnnouncement>.Instance.CheckAnnouncement()){
				Singleton<cAnnouncement>.Instance.ShowAnnouncement();
			}
			else if(Singleton<cDailyBonus>.Instance.CheckForDailyBonus()){
				Singleton<cDailyBonus>.Instance.Open();	
			}
			else{ 
				// Status "2" is turned into "3" right after the goal update, so the update runs
				// once and not on every later launch.
				if(Singleton<cData>.Instance.PlayerData.EmailQuestStatus.Equals("2")){
					Singleton<cGoalsUpdate>.Instance.Update_GOAL_EMAIL();
					Singleton<cData>.Instance.PlayerData.EmailQuestStatus = "3";
				}
				ShowPriorityItems();
			}		
		}	
	}
	
	
	/// <summary>
	/// Queues each special offer that is currently available, with numbers 1 to 4 in the order
	/// summon, free summon, item pack, gem sale.
	/// </summary>
	public void CheckAndAddItemsInPriorityQueue(){		
		CheckAndAddSummonInPriortyQueue();
		CheckAndAddFreeSummonInPriortyQueue();
		CheckAndAddItemPackInPriortyQueue();		
		CheckAndAddGemSalesInPriortyQueue();
	}
	
	public void CheckAndAddSummonInPriortyQueue(){
		if(Singleton<cSummon>.Instance.CheckForSummon()){
			// The summon and free summon offers go only to the special-icon queue; the item pack
			// and gem sale also go to the market banner queue.
			Singleton<cHUDSpecialIconPriorityQueue>.Instance.Enqueue(1, "ICON_TYPE_SUMMON");
		}
	}
	
	public void CheckAndAddFreeSummonInPriortyQueue(){
		if(Singleton<cSummon>.Instance.CheckForFreeSummon()){
			Singleton<cHUDSpecialIconPriorityQueue>.Instance.Enqueue(2, "ICON_TYPE_FREE_SUMMON");
		}
	}
	
	public void CheckAndAddItemPackInPriortyQueue(){
		if(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack!=null){
			Singleton<cHUDSpecialIconPriorityQueue>.Instance.Enqueue(3, "ICON_TYPE_ITEM_PACK");
			Singleton<cMarketBannerPriorityQueue>.Instance.Enqueue(3, "ICON_TYPE_ITEM_PACK");
		}
	}
	
	public void CheckAndAddGemSalesInPriortyQueue(){
		if(Singleton<cData>.Instance.GameData.SalesItem != null && Singleton<cData>.Instance.GameData.SalesItem.RemainingTime>0){
			Singleton<cHUDSpecialIconPriorityQueue>.Instance.Enqueue(4, "ICON_TYPE_GEM_SALE");
			Singleton<cMarketBannerPriorityQueue>.Instance.Enqueue(4, "ICON_TYPE_GEM_SALE");
		}
	}
	
	public void ShowPriorityItems(){
		Singleton<cHUDSpecialIconPriorityQueue>.Instance.ShowIconInSpecialSlotOnPriority();
		Singleton<cMarketBannerPriorityQueue>.Instance.ShowBannerOnPriority();
		Singleton<cItemPack>.Instance.ShowPreviouslyBoughtItemPackRewards();
	}
	
	/// <summary>
	/// Removes an offer from the special-icon slot, and also from the banner queue for the two
	/// types that CheckAndAddItemsInPriorityQueue put there.
	/// </summary>
	public void ReplacePriorityItems(string iconType){
		Singleton<cHUDSpecialIconPriorityQueue>.Instance.RemoveIconInSpecialSlotOnPriority(iconType);
		if(iconType.Equals("ICON_TYPE_ITEM_PACK") || iconType.Equals("ICON_TYPE_GEM_SALE")){
			Singleton<cMarketBannerPriorityQueue>.Instance.RemoveBannerOnPriority(iconType);	
		}
	}
	
	/// <summary>
	/// Opens the submenu by making it active and sliding its buttons out, and hides the "more"
	/// badge meanwhile. When it is open, it brings the badge back and slides the buttons in; the
	/// slide coroutine then makes the submenu inactive.
	/// </summary>
	public void MoreBtnClicked(){
		if(!hudRefs.moreBtnSubset.activeSelf) {
			ToggleMoreBtnSubSet();
			StartCoroutine(AnimateMoreBtnSubsetOn());
			HideMoreButtonNotification();
		}
		else {
			// Brings back the badge for unspent skill points that was hidden while the submenu was
			// open.
			ToggleMoreBtnNotification();
			StartCoroutine(AnimateMoreBtnSubsetOff());
		}
	}
	
	/// <summary>
	/// Flips the submenu's active state and updates the stats badge: it is shown with the count
	/// when skill points are above 0 and hidden otherwise.
	/// </summary>
	public void ToggleMoreBtnSubSet(){
		hudRefs.moreBtnSubset.SetActive(!hudRefs.moreBtnSubset.activeSelf);
		int skillPoints = Singleton<cData>.Instance.PlayerData.SkillPoints;
		ToggleSkillPointsNotification(skillPoints > 0, skillPoints);
	}
	
	private void ToggleSkillPointsNotification(bool isEnabled, int skillpoints){
		hudRefs.statsNotification.SetActive(isEnabled);
		hudRefs.statsNotificationLabel.text = skillpoints.ToString();
	}
	
	private void ToggleMoreBtnNotification() {
		int skillPoints = Singleton<cData>.Instance.PlayerData.SkillPoints;
		hudRefs.moreBtnNotification.SetActive(skillPoints>0);
		hudRefs.moreBtnNotificationLabel.text = skillPoints.ToString();

	}
	
	private void HideMoreButtonNotification() {
		hudRefs.moreBtnNotification.SetActive(false);
	}
	
	/// <summary>
	/// Slides the dominion, vault, stats and settings buttons to about 103-unit spacing along x,
	/// moves the weChat button up to y 90, and flips the arrow. If a slide is already running,
	/// nothing happens.
	/// </summary>
	public IEnumerator AnimateMoreBtnSubsetOn() {
		if(!isAnimationPlaying){
			isAnimationPlaying = true;
			TweenPosition.Begin(hudRefs.dominionBtn, 0.13f, new Vector3(104.0f,6.0f,0.0f));
			TweenPosition.Begin(hudRefs.vaultBtn, 0.13f, new Vector3(208.0f,6.0f,0.0f));
			TweenPosition.Begin(hudRefs.statBtn, 0.13f, new Vector3(311.0f,6.0f,0.0f));		
			TweenPosition.Begin(hudRefs.settingBtn, 0.13f, new Vector3(414.0f,6.0f,0.0f));
			TweenPosition.Begin(hudRefs.weChatBtn, 0.13f, new Vector3(0.0f,90.0f,0.0f));
			hudRefs.moreBtnArrow.flip = UIBasicSprite.Flip.Horizontally;
			// The wait equals the 0.13 second tween time, so the guard flag is cleared when the
			// buttons reach their targets.
			yield return new WaitForSeconds(0.13f);
			isAnimationPlaying = false;
		}
	}
	
	/// <summary>
	/// Moves all five buttons back to (0, 6) and unflips the arrow, then makes the submenu inactive
	/// after the wait. If a slide is already running, it returns without doing anything, so the
	/// submenu stays active.
	/// </summary>
	public IEnumerator AnimateMoreBtnSubsetOff() {
		if(!isAnimationPlaying){
			isAnimationPlaying = true;
			TweenPosition.Begin(hudRefs.dominionBtn, 0.13f, new Vector3(0.0f,6.0f,0.0f));
			TweenPosition.Begin(hudRefs.settingBtn, 0.13f, new Vector3(0.0f,6.0f,0.0f));
			TweenPosition.Begin(hudRefs.vaultBtn, 0.13f, new Vector3(0.0f,6.0f,0.0f));
			TweenPosition.Begin(hudRefs.statBtn, 0.13f, new Vector3(0.0f,6.0f,0.0f));
			TweenPosition.Begin(hudRefs.weChatBtn, 0.13f, new Vector3(0.0f,6.0f,0.0f));
			hudRefs.moreBtnArrow.flip = UIBasicSprite.Flip.Nothing;
			yield return new WaitForSeconds(0.13f);
			isAnimationPlaying = false;
			// Runs after the wait so the buttons finish sliding back before they are hidden.
			ToggleMoreBtnSubSet();
		}
	}
	
	//HUD methods
	public void RefreshHudLabels()
	{
		// Refreshes every resource label and bar, the alliance info and the "more" badge from the
		// current player data; it does nothing before Initialize.
		if (this.isOpen) {
			this.hudRefs.coins.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
			this.hudRefs.diamonds.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
			this.hudRefs.honour.text = Singleton<cData>.Instance.PlayerData.HonourPts.ToString();
			this.hudRefs.level.text = Singleton<cData>.Instance.PlayerData.Level.ToString();

			// exp bar is scaled from min to next level
			float diff = (float)(Singleton<cData>.Instance.GameData.ExpToNextLevel - Singleton<cData>.Instance.GameData.ExpCurrentLevel);
			// Experience bar example: with the current level at 100, the next at 300 and
			// experience 150, the fill is 50 / 200 = 0.25. Equal level thresholds make the divisor
			// zero.
			float amount = (float)(Singleton<cData>.Instance.PlayerData.Experience - Singleton<cData>.Instance.GameData.ExpCurrentLevel);
			this.hudRefs.levelFillBar.fillAmount = amount / diff;
						
			this.hudRefs.energy.text = Singleton<cData>.Instance.PlayerData.Energy + "/" + Singleton<cData>.Instance.PlayerData.EnergyCap;	
			// Energy fill is the ratio of current energy to the cap, so 7 of 10 gives 0.7; the
			// stamina bar below works the same way.
			this.hudRefs.energyFillBar.fillAmount = (float)Singleton<cData>.Instance.PlayerData.Energy / (float)Singleton<cData>.Instance.PlayerData.EnergyCap;
			
			this.hudRefs.stamina.text = Singleton<cData>.Instance.PlayerData.Stamina + "/" + Singleton<cData>.Instance.PlayerData.StaminaCap;//Rep
			this.hudRefs.staminaFillBar.fillAmount = (float)Singleton<cData>.Instance.PlayerData.Stamina / (float)Singleton<cData>.Instance.PlayerData.StaminaCap;
			
			UpdateAllianceInfo();
			
			// Set after UpdateAllianceInfo, so this wins: a null alliance name shows the localized
			// "no alliance" text even when the player has an alliance id.
			hudRefs.allianceNameLbl.text =Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName != null ? Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName : Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE");
			hudRefs.allianceImage.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);//Alliance	
			ToggleMoreBtnNotification();
		}
	}

/// <summary>
/// Shows the glow on leaderboard.
/// </summary>
/// <param name="state">If set to <c>true</c> state.</param>
	public void ShowGlowOnLeaderboard(bool state)
	{
		// Shows or hides the championship reward icon; while it is shown, it spins one full turn
		// every 25 seconds and loops forever.
		NGUITools.SetActive(hudRefs.claimChampionshipRewardIcon.gameObject, state);
		
		if(state)
		{
			Sequence s = DOTween.Sequence();
			s.Append(hudRefs.claimChampionshipRewardIcon.transform.DORotate(new Vector3(0f,0f,-360f), 25f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear));
			s.SetLoops(-1);
			s.Play();
			// The id is what lets the false branch find and kill the loop; every sequence started
			// here gets the same id, so one Kill stops them all.
			s.id = "CHAMPIONSHIP_REWARD_ANIMATION";
			
		}else{
			DOTween.Kill("CHAMPIONSHIP_REWARD_ANIMATION");
		}
	}
	
	public void UpdateAllianceInfo()
	{		
		// A null alliance id means the player has no alliance: the sigil frame is hidden and the
		// placeholder image is shown.
		if(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId == null)
		{
			hudRefs.AllianceSigilFrame.SetActive(false);
			hudRefs.noAllianceImage.enabled = true;
			hudRefs.allianceNameLbl.text = Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE");
		}
		else
		{
			hudRefs.AllianceSigilFrame.SetActive(true);
			hudRefs.noAllianceImage.enabled = false;
			hudRefs.allianceNameLbl.text = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName;
			hudRefs.allianceImage.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);		
		}
	}
	
	/// <summary>
	/// Refreshes the currency, honour, energy and stamina texts and the league badge, but not the
	/// fill bars, the level or the alliance.
	/// </summary>
	public void PolarUpdates()
	{
		this.hudRefs.coins.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		this.hudRefs.diamonds.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
		this.hudRefs.honour.text = Singleton<cData>.Instance.PlayerData.HonourPts.ToString();
		this.hudRefs.energy.text = Singleton<cData>.Instance.PlayerData.Energy + "/" + Singleton<cData>.Instance.PlayerData.EnergyCap;		
		this.hudRefs.stamina.text = Singleton<cData>.Instance.PlayerData.Stamina + "/" + Singleton<cData>.Instance.PlayerData.StaminaCap;	//Rep
		ShowPlayerLeague();
	}
	
	/// <summary>
	/// Ticks the per-second countdowns for stamina and energy regeneration, the gem sale and the
	/// item pack, and updates any open screens that show them.
	/// </summary>
	public void Tick(){
		timestamp = (int)(DateTime.UtcNow - epochStart).TotalSeconds;
		// Calls within the same whole second return here, so each countdown below moves by at most
		// one step per second, even if the method is called every frame.
		if(timestamp - prevTime < 1) {
			return;
		}
		mGameData gameDataRef = Singleton<cData>.Instance.GameData;
		mPlayer playerDataRef = Singleton<cData>.Instance.PlayerData;
		cHudInfo cHudInfoRef =  Singleton<cHudInfo>.Instance;
		cRaids raidsRef = Singleton<cRaids>.Instance;
		prevTime = timestamp;
		//Calculate next interval as soon as possible to save DB calls
		if(playerDataRef.Stamina < playerDataRef.StaminaCap && gameDataRef.NextStaminaSec == 0) {
			gameDataRef.NextStaminaSec = gameDataRef.StaminaRegen + 1;
		}
		if(playerDataRef.Energy < playerDataRef.EnergyCap && gameDataRef.NextEnergySec == 0) {
			gameDataRef.NextEnergySec = gameDataRef.EnergyRegen + 1;
		}
		
		// Example with StaminaRegen 300: a new countdown is set to 301, becomes 300 here, and
		// counts down to 0. Then stamina goes up by 1, and the counter restarts at 300 while
		// stamina is still below the cap. At the cap, the counter stays at 0.
		if(gameDataRef.NextStaminaSec > 0) {		
			gameDataRef.NextStaminaSec--;
			if(cHudInfoRef.isOpen) {
				cHudInfoRef.UpdateStaminaTimer(GenericHelper.getTimerStringValue(gameDataRef.NextStaminaSec));
			}
			if(gameDataRef.NextStaminaSec <= 0) {
				playerDataRef.Stamina++;
				hudRefs.stamina.text = Singleton<cData>.Instance.PlayerData.Stamina + "/" + Singleton<cData>.Instance.PlayerData.StaminaCap;
				hudRefs.staminaFillBar.fillAmount = (float)playerDataRef.Stamina / (float)playerDataRef.StaminaCap;
				if(playerDataRef.Stamina < playerDataRef.StaminaCap) {
					gameDataRef.NextStaminaSec = gameDataRef.StaminaRegen;
				}
			}
			// The raids HUD is refreshed every second that a stamina countdown is running, not
			// only when stamina changes.
			if(raidsRef.isOpen){
				raidsRef.UpdateHud();
			}
		}
		
		if(gameDataRef.NextEnergySec > 0) {	
			gameDataRef.NextEnergySec--;
			if(cHudInfoRef.isOpen) {
				cHudInfoRef.UpdateEnergyTimer(GenericHelper.getTimerStringValue(gameDataRef.NextEnergySec));
			}	
			if(Singleton<cQuestHudInfo>.Instance.isOpen) {
				Singleton<cQuestHudInfo>.Instance.UpdateEnergyTimer(GenericHelper.getTimerStringValue(gameDataRef.NextEnergySec));
			}
			if(gameDataRef.NextEnergySec <= 0) {
				playerDataRef.Energy++;
				hudRefs.energy.text = Singleton<cData>.Instance.PlayerData.Energy + "/" + Singleton<cData>.Instance.PlayerData.EnergyCap;
				hudRefs.energyFillBar.fillAmount = (float)playerDataRef.Energy / (float)playerDataRef.EnergyCap;
				if(playerDataRef.Energy < playerDataRef.EnergyCap) {
					gameDataRef.NextEnergySec = gameDataRef.EnergyRegen;
				}
			}
		}

		// hit for new player data
		if( gameDataRef.NextEnergySec == gameDataRef.EnergyRegen || gameDataRef.NextStaminaSec == gameDataRef.StaminaRegen ) {
			// The poll runs on a tick where either counter equals its full regen value, which is
			// when a countdown has just started or restarted.
			Singleton<cGameTick>.Instance.TrigerPoll();
		}
		
		
		// A sale counts down only while it is enabled; at zero, its special icon and market offer
		// are removed.
		if(Singleton<cData>.Instance.GameData.SalesItem != null && Singleton<cData>.Instance.GameData.SalesItem.EnableSale) {
			if(Singleton<cData>.Instance.GameData.SalesItem.RemainingTime > 0) {
				Singleton<cData>.Instance.GameData.SalesItem.RemainingTime--;
				Singleton<cLiveOpsHUD>.Instance.UpdateSalesTimer();
				if(Singleton<cMarket>.Instance.isOpen){
					Singleton<cLiveOpsMarket>.Instance.UpdateSalesTimer();
				}
				
				if(Singleton<cPremiumMarketView>.Instance.isOpen) {
					Singleton<cPremiumMarketView>.Instance.UpdateTimer();
				}
				
			} else if(Singleton<cData>.Instance.GameData.SalesItem.RemainingTime <= 0) {
				// This runs again on every later tick while EnableSale stays true, so
				// isSaleEndDialogShown is what keeps the sale-end dialog to one showing.
				Singleton<cHUD>.Instance.ReplacePriorityItems("ICON_TYPE_GEM_SALE");
				if(Singleton<cMarket>.Instance.isOpen){
					Singleton<cLiveOpsMarket>.Instance.ShowSales(false);
				}
				
				if(Singleton<cPremiumMarketView>.Instance.isOpen && Singleton<cPremiumMarketView>.Instance.shouldCheckForSaleEnd &&
					!Singleton<cPremiumMarketView>.Instance.isSaleEndDialogShown) {
					// The flag is set before the dialog opens so the next tick does not open a
					// second one.
					Singleton<cPremiumMarketView>.Instance.isSaleEndDialogShown = true;
					Singleton<cCommonDialog>.Instance.ShowText("Too Late!","The Sale has ended",cCommonDialog.dialogButtonType.Ok, Singleton<cPremiumMarketView>.Instance.RemoveSalesItems);
				}	
			}
		}
		
		// The item pack countdown works like the sale countdown. Once it expires, the market hides
		// the pack, and ItemPackExpired is called only while the item pack view is closed.
		if(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack != null && Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.EnableItemPack) {
			if(Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.RemainingTime > 0) {				
				Singleton<cData>.Instance.GameData.CurrentlyEnabledItemPack.RemainingTime--;
				Singleton<cLiveOpsHUD>.Instance.UpdateItemPackTimer();
				if(Singleton<cItemPack>.Instance.IsOpen){
					Singleton<cItemPack>.Instance.UpdateTimer();
				}
				if(Singleton<cMarket>.Instance.isOpen){
					Singleton<cLiveOpsMarket>.Instance.UpdateItemPackTimer();
				}	
			} 
			else{
				 // Like the sale branch, this repeats on every tick while EnableItemPack stays
				 // true.
				 if(Singleton<cMarket>.Instance.isOpen){
				 	Singleton<cLiveOpsMarket>.Instance.ShowItemPack(false);
				}
				if(!Singleton<cItemPack>.Instance.IsOpen){
					Singleton<cLiveOpsHUD>.Instance.ItemPackExpired();	
				}
			}
		}
	}
	
	//Gold Clicked
	public void CoinsClicked() {
		Singleton<cPremiumMarketView>.Instance.Open(false, cPremiumMarketView.Tab.Gold, true);
	}
	
	//Gems Clicked
	public void DiamondsClicked() {
		Singleton<cPremiumMarketView>.Instance.Open(false, cPremiumMarketView.Tab.Gems, true);
	}
	
	//Level Clicked
	public void LevelClicked() {
		Singleton<cHudInfo>.Instance.Open(cHudInfo.DialogType.level);
	}

	//Energy Clicked
	public void EnergyClicked() {
		Singleton<cHudInfo>.Instance.Open(cHudInfo.DialogType.energy);
	}
	
	//Reputation Clicked
	public void ReputationClicked() {
		Singleton<cHudInfo>.Instance.Open(cHudInfo.DialogType.reputation);
	}

	//Stamina Clicked
	public void StaminaClicked() {
		Singleton<cHudInfo>.Instance.Open(cHudInfo.DialogType.stamina);
	}
	
	
	//Iso Editor
	public void EnableIsoEditor()
	{
		hudRefs.isoScaler.SetActive(true);
	}	
	
	public void DisableIsoEditor()
	{
		hudRefs.isoScaler.SetActive(false);
	}
	
	//Inbox Clicked
	public void InboxClicked() {
		Singleton<cInbox>.Instance.OpenView();
	}	
	/// <summary>
	/// The badge shows the sum of the unread message, news and system news counts and is hidden
	/// when the sum is 0; if no news badge is assigned, nothing is changed.
	/// </summary>
	public void UpdateNewsCountNotification(){
		int inboxUnreadCount = Singleton<cInbox>.Instance.GetMessageUnreadCount() + Singleton<cInbox>.Instance.GetNewsUnreadCount() + Singleton<cInbox>.Instance.GetSystemNewsUnreadCount();
		if(inboxUnreadCount == 0 )
		{
			if(hudRefs.newsNotification != null){
				hudRefs.newsNotification.gameObject.SetActive(false);
				hudRefs.newsNotificationCount.gameObject.SetActive(false);
			}
		}
		else
		{
			if(hudRefs.newsNotification != null){
				hudRefs.newsNotification.gameObject.SetActive(true);
				hudRefs.newsNotificationCount.gameObject.SetActive(true);
				hudRefs.newsNotificationCount.text = inboxUnreadCount.ToString();
			}
		}
	}
	
	public void UpdateGoalsCountNotification()
	{
		// The goals badge shows the count of new goals while it is above 0 and is hidden
		// otherwise.
		int goals = Singleton<cGoals>.Instance.countOfNewGoals;
		if(goals > 0){
			hudRefs.goalsNotification.gameObject.SetActive(true);
			hudRefs.goalsNotificationCount.gameObject.SetActive(true);
			hudRefs.goalsNotificationCount.text = goals.ToString();
		}
		else{
			hudRefs.goalsNotification.gameObject.SetActive(false);
			hudRefs.goalsNotificationCount.gameObject.SetActive(false);
		}
	}

	public void LeaderboardClicked() {
		Singleton<cLeaderboard>.Instance.Open(true, false);
	}

	public void JobsClicked() {
		// The tutorial step runs first, and the continent view opens in either case.
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode()){
			Singleton<cTutorialNew>.Instance.QuestSelected();		
		}
		Singleton<cContinent>.Instance.Open();
	}
	
	public void RaidsClicked() {
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode()){
			Singleton<cTutorialNew>.Instance.AttackSelected();		
		}
		// The required reputation is MinimumRaidRep percent of the cap, cut down to a whole
		// number: 25 percent of 150 is 37.5, so 37 is needed.
		float percentage = Singleton<cData>.Instance.GameData.MinimumRaidRep/100f;
		int req=(int)(percentage * Singleton<cData>.Instance.PlayerData.ReputationCap);
		// The checks run in order: reputation first, then army size, then leader. Only the first
		// check that fails shows its dialog, and raids open only when all three pass.
		if(Singleton<cData>.Instance.PlayerData.Reputation < req) {
			Singleton<cLowRepDialog>.Instance.showLowRepDialog();
		}
		else if(Singleton<cData>.Instance.PlayerData.ArmyCount < 1) {
			string sorry = Singleton<cLocale>.Instance.GetString("KEY_SORRY");	
			string error = Singleton<cLocale>.Instance.GetString("KEY_NOT_ENOUGH_ARMY");
			// Confirming the dialog opens the army market through OpenArmyMarket.
			Singleton<cCommonDialog>.Instance.ShowText(sorry, error , cCommonDialog.dialogButtonType.Ok, OpenArmyMarket);
		}
		else if(Singleton<cData>.Instance.PlayerData.Leader == null) {
			string sorry = Singleton<cLocale>.Instance.GetString("KEY_SORRY");	
			string error = Singleton<cLocale>.Instance.GetString("KEY_NOT_ENOUGH_CHAMP");
			Singleton<cCommonDialog>.Instance.ShowText(sorry, error , cCommonDialog.dialogButtonType.Ok, OpenAlarOfHeroes);
		}
		else {
			Singleton<cRaids>.Instance.Open(cRaidsView.OpenTab.Raids);
		}
	}
	
	private void OpenArmyMarket(){
		Singleton<cMarket>.Instance.Open(cMarket.MarketType.armyMarket);
	}

	private void OpenAlarOfHeroes(){
		Singleton<cAltarMainPanel>.Instance.OpenAltarOfHeroes(false, cAltarMainPanel.CurrentTab.None, false, true);
	}
	
	public void ItemPackClicked() {
		Singleton<cItemPack>.Instance.Open(false);
	}
	
	//Vault Clicked
	public void VaultClicked() {
		Singleton<cVault>.Instance.Open();
	}
	
	//Setting Clicked
	public void SettingsClicked() {
		Singleton<cSettings>.Instance.OpenSettingsView(true);
	}

	//Inventory Clicked
	public void inventoryClicked() {
		Singleton<cInventory>.Instance.Open();
	}

	//Gift Clicked
	public void giftClicked() {
		// The HUD is hidden before the gift shop opens.
		DisableHud();
		Singleton<cGifts>.Instance.OpenGiftShop();
	}
		
	public void EnableHud()
	{
		NGUITools.SetActive(hudRefs.hudContainer, true);
		this.AnimateHudTransparency();
	}

	public void DisableHud()
	{
		// If the submenu is open, its slide-in is started before the container is deactivated, so
		// the submenu is made inactive once the slide ends.
		if(hudRefs.moreBtnSubset.activeSelf) {
			StartCoroutine(AnimateMoreBtnSubsetOff());
		}
		NGUITools.SetActive(hudRefs.hudContainer, false);
	}

	public void StatClicked() {
		Singleton<cStats>.Instance.Open(cStats.CurrentView.armory, true);
	}

	public void AlliancesClicked() {
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode() == true) {
			// Alliances cannot be opened during the tutorial.
			return;
		}
		Singleton<cAllianceManager>.Instance.Open();
	}

	/// <summary>
	/// Stores which special icon is current, for later checks with CompareSpecialIconType.
	/// </summary>
	public void UpdateSpecialIconType(SpecialIconType iconType) {
		specialIconType = iconType;
	}

	/// <summary>
	/// Returns true only if the stored icon type equals the one given; the starting value is None.
	/// </summary>
	public bool CompareSpecialIconType(SpecialIconType iconType) {
		if(specialIconType == iconType) {
			return true;
		}
		return false;
	}
	
}
