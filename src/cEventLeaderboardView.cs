/*
 * Builds and runs a full-screen event leaderboard screen from a prefab, filling it from the
 * cEvent, cEventLeaderboard, cLocale and web-texture singletons. Open creates the prefab once,
 * pushes it on the view stack with Close as its callback, records the base positions of the reward
 * slots, and fills the event tabs and header. After that the screen shows either ranked rows
 * through PopulateScrollView or the top prizes through LoadEventPrizes, both chosen by cEvent's
 * current eventIndex. The members that touch the screen read eventLeaderboardRef, which Open sets,
 * so Open must run before them. Close pops and destroys the screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cEventLeaderboardView : Singleton<cEventLeaderboardView>
{
	/// <summary>
	/// The live screen instance. After Close destroys it, Unity's overloaded null comparison
	/// reports it as null, so the next Open creates a fresh prefab.
	/// </summary>
	private GameObject eventLeaderboard;
	/// <summary>
	/// Row prefab, loaded lazily by CachedLeaderboardCellObject and reused for every row that is
	/// created.
	/// </summary>
	private UnityEngine.Object eventLeaderboardCell;
    private rEventLeaderboard eventLeaderboardRef;
    /// <summary>
    /// Base x positions of the first two reward slots, read from the pinned player cell when the
    /// prefab is first created. ShowUserPrizeImages places slots relative to these values, so they
    /// must be captured before any slot is moved.
    /// </summary>
    private float rewardOnePositonX;
    private float rewardTwePositonX;
    /// <summary>
    /// Resources paths for the gold and gem images, used both in row reward slots and in the top
    /// prizes panel.
    /// </summary>
    private string COIN_REWARD_IMAGE = "goldBag";
    private string GEM_REWARD_IMAGE = "gemBag";

    public void Open()
    {

		// The HUD is hidden here and re-enabled only in Close.
		Singleton<cHUD> .Instance.DisableHud();

		// A screen that is still alive is reused. Only a new instance is pushed on the view stack
		// and parented under the HUD camera, so repeat calls do not stack duplicates.
		bool isNewPrefab = eventLeaderboard == null;
		if (isNewPrefab) {
			eventLeaderboard = Instantiate(Resources.Load("EventNew")) as GameObject;

			Singleton<cViewStack> .Instance.PushView(eventLeaderboard, Close, ViewScreen.FullScreenBlurr);
			eventLeaderboard.transform.parent =	Singleton<cHUD> .Instance.hudRefs.camera.transform;
			eventLeaderboard.transform.localPosition =	Vector3.zero;
			eventLeaderboard.transform.localScale = Vector3.one;
		}
        eventLeaderboardRef = eventLeaderboard.GetComponent<rEventLeaderboard>();
        rEventLeaderboardCell refLCell = eventLeaderboardRef.playerCell.GetComponent<rEventLeaderboardCell>();
        // Reward base positions are recorded only for a fresh prefab, while its slots are still at
        // their authored positions; a reused screen may already have slots moved by
        // ShowUserPrizeImages.
        if (isNewPrefab)
        {
            rewardOnePositonX = refLCell.userRewardTexture[0].transform.localPosition.x;
            rewardTwePositonX = refLCell.userRewardTexture[1].transform.localPosition.x;
        }
        // Loads the tab title images (true) and highlights the current tab, then fills the header
        // text, images and time label. Leaderboard rows and prizes are not filled here.
        SetEventLst(true);

		LoadEventDetail ();
    }

    //Applying localization for EventLeaderboard
    public void LocalizeAllLabels()
    {
        // Reads each static label's text from cLocale again, so a call after a language change
        // updates the screen.
        eventLeaderboardRef.eventLbl.text = Singleton<cLocale>.Instance.GetString("KEY_EVENTS");
        eventLeaderboardRef.rankLbl.text = Singleton<cLocale>.Instance.GetString("KEY_RANK");
        eventLeaderboardRef.playernAllianceLbl.text = Singleton<cLocale>.Instance.GetString("KEY_PLAYERS");
        eventLeaderboardRef.pointsLbl.text = Singleton<cLocale>.Instance.GetString("KEY_POINTS");
        eventLeaderboardRef.rewardsLbl.text = Singleton<cLocale>.Instance.GetString("KEY_REWARDS");
        eventLeaderboardRef.eventPrizesLbl.text = Singleton<cLocale>.Instance.GetString("KEY_TOP_PRIZES");
        eventLeaderboardRef.levelLbl.text = Singleton<cLocale>.Instance.GetString("KEY_LEVEL");
        eventLeaderboardRef.qualifiedLbl.text = Singleton<cLocale>.Instance.GetString("KEY_QUALIFIED");
    }
    /// <summary>
    /// Shows an already formatted time string; no formatting happens here.
    /// </summary>
    public void SetEventTime(string formattedTime)
    {
        eventLeaderboardRef.timerLbl.text = formattedTime;
    }

    public void SetTimeDesLabel()
    {
        // The current time is taken as GameTimer minus GameServerTimeAtSync. The end check runs
        // first, so an event past its end reads as ended even though it is also past its start.
        // With start 100, end 200 and a current value of 150, the label reads ends-in.
        mEvent currentEvent = Singleton<cEvent>.Instance.GetCurrentEvent();
        if (currentEvent.EndTime <= (Singleton<cData>.Instance.GameData.GameTimer) - Singleton<cData>.Instance.GameData.GameServerTimeAtSync)
        {
            eventLeaderboardRef.timeDesLbl.text = Singleton<cLocale>.Instance.GetString("KEY_EVENT_ENDED");
        }
        else if (currentEvent.StartTime <= Singleton<cData>.Instance.GameData.GameTimer - Singleton<cData>.Instance.GameData.GameServerTimeAtSync)
        {
            eventLeaderboardRef.timeDesLbl.text = Singleton<cLocale>.Instance.GetString("KEY_ENDS_IN");
        }
        else
        {
            eventLeaderboardRef.timeDesLbl.text = Singleton<cLocale>.Instance.GetString("KEY_STARTS_IN");
        }
    }

    public void LoadEventDetail()
    {
        mEvent currentEvent = Singleton<cEvent>.Instance.GetCurrentEvent();
        // Title and description go through GenericHelper.GetString with the user's language.
        // Images come from cWebTextureUpdates by name.
        eventLeaderboardRef.titleLbl.text = GenericHelper.GetString(Singleton<cLocale>.Instance.userLanguage, currentEvent.Title);
        eventLeaderboardRef.DescriptionLbl.text = GenericHelper.GetString(Singleton<cLocale>.Instance.userLanguage, currentEvent.Description);
        eventLeaderboardRef.eventTitleImage.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(currentEvent.TitleImage);
        // MakePixelPerfect sizes the title widget to the texture just assigned, so it has to
        // follow the assignment.
        eventLeaderboardRef.eventTitleImage.MakePixelPerfect();
        eventLeaderboardRef.headingDesignLeftTexture.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(currentEvent.HeadingStyleImage);
        // Both heading decorations share one texture; the right one reuses the left one's texture
        // instead of fetching it again.
        eventLeaderboardRef.headingDesignRightTexture.mainTexture = eventLeaderboardRef.headingDesignLeftTexture.mainTexture;
        eventLeaderboardRef.eventBanner.mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(currentEvent.EventBannerImage); ;
        Color titleBackgorund = new Color();
        // The parse result is not checked; whatever color the out parameter holds is applied to
        // both header backgrounds.
        ColorUtility.TryParseHtmlString(currentEvent.EventTitleBgColor, out titleBackgorund);
        eventLeaderboardRef.titleLeftHeaderBg.color = titleBackgorund;
        eventLeaderboardRef.titleRightHeaderBg.color = titleBackgorund;
        // Runs last, so the static labels and the started/ends/ended wording match the current
        // language and time.
        LocalizeAllLabels();
        SetTimeDesLabel();
    }
	/// <summary>
	/// Looks up the texture under the dictionary's prefab_name in cEvent's image cache. On a miss
	/// it loads the texture from the asset bundle named by bundle_name and stores it under
	/// prefab_name, so the next call for the same prefab_name returns the cached texture.
	/// </summary>
	public Texture GetEventImage(Dictionary<string,object> imageDict){
		Texture eventImage = null;
		if (Singleton<cEvent>.Instance.eventImagesCache != null && Singleton<cEvent>.Instance.eventImagesCache.ContainsKey(GenericHelper.GetValue<string,object>(imageDict,"prefab_name").ToString()) ){

			eventImage = GenericHelper.GetValue<string, Texture>(Singleton<cEvent>.Instance.eventImagesCache,GenericHelper.GetValue<string,object>(imageDict,"prefab_name").ToString());
		}else{
			eventImage = Singleton<cCatalog>.Instance.GetTextureFromAssetBundle(GenericHelper.GetValue<string,object>(imageDict,"bundle_name").ToString());
			Singleton<cEvent>.Instance.eventImagesCache.Add(GenericHelper.GetValue<string,object>(imageDict,"prefab_name").ToString(), eventImage);
		}
		return eventImage;
	}

	public void PopulateScrollView()
	{
		// Switches to the leaderboard panel. It then activates only the scroll view at eventIndex
		// and deactivates the rest, touching only those whose active state differs.
		EnableEventLeaderboardPanel ();
		for(int i =0;i<eventLeaderboardRef.scrollViewList.Length;i++){
			if(i != Singleton<cEvent>.Instance.eventIndex){
				if(eventLeaderboardRef.scrollViewList[i].gameObject.activeSelf){
					eventLeaderboardRef.scrollViewList[i].gameObject.SetActive(false);
				}
			}else{
				if(!eventLeaderboardRef.scrollViewList[i].gameObject.activeSelf){
					eventLeaderboardRef.scrollViewList[i].gameObject.SetActive(true);
				}
			}
		}
		UIGrid scrollGridContentView = eventLeaderboardRef.eventLeaderboardGridView[Singleton<cEvent>.Instance.eventIndex];
		// On every call the grid is moved to a fixed local position, whatever position it had
		// before.
		scrollGridContentView.transform.localPosition = new Vector3(0,126,0);
		List<Transform> scrollGridChildren = scrollGridContentView.GetChildList();
        Texture scoreImage = null;
		// Rows are built only when this event's grid has no children, so each player gets a newly
		// created cell. A grid that is already filled is left as it is, and only the pinned player
		// cell below is refreshed.
		if (scrollGridChildren.Count == 0) {
			for(int i=0;i<Singleton<cEventLeaderboard>.Instance.playerList.Count;i++){
				rEventLeaderboardCell currentLeaderBoardCell = null;

				if (scrollGridChildren.Count > 0 && scrollGridChildren [i] != null) {
					currentLeaderBoardCell = scrollGridChildren[i].gameObject.GetComponent<rEventLeaderboardCell>();
				} else {
                    GameObject cellObject = Instantiate(CachedLeaderboardCellObject()) as GameObject;
                    cellObject.transform.parent = scrollGridContentView.gameObject.transform;
                    cellObject.transform.localPosition = Vector3.zero;
                    cellObject.transform.localScale = Vector3.one;
                    currentLeaderBoardCell = cellObject.GetComponent<rEventLeaderboardCell>();
					// Odd indices get a dark overlay, which stripes every second row; index 1 is
					// shown as rank 2.
					if (i % 2 != 0) {
						NGUITools.SetActive (currentLeaderBoardCell.darkOverlay.gameObject, true);
					}
				}
				mEventLeaderboard eventLeaderboard = Singleton<cEventLeaderboard>.Instance.playerList[i];
				currentLeaderBoardCell.playerNameLabel.text = eventLeaderboard.PlayerName;
                // When a player's alliance name equals the localized no-alliance text, the sigil
                // and alliance name are hidden and the name label moves to y 0 to sit alone in the
                // row.
                if (eventLeaderboard.AllianceName != Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE"))
                {
                    currentLeaderBoardCell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(eventLeaderboard.SigilID);
                    currentLeaderBoardCell.allianceNameLabel.text = eventLeaderboard.AllianceName;
                }
                else
                {
                    NGUITools.SetActive(currentLeaderBoardCell.sigilIconHolder.gameObject, false);
                    NGUITools.SetActive(currentLeaderBoardCell.allianceNameLabel.gameObject, false);
                    Vector3 originalPos = currentLeaderBoardCell.playerNameLabel.transform.localPosition;
                    currentLeaderBoardCell.playerNameLabel.transform.localPosition = new Vector3(originalPos.x, 0, originalPos.z);
                }
			    
				currentLeaderBoardCell.userlevel.text = eventLeaderboard.Level.ToString();
				currentLeaderBoardCell.scoreLbl.text = eventLeaderboard.Score.ToString();
				currentLeaderBoardCell.serialNumberLabel.text = (i+1).ToString()+".";
				// The sigil sprite is set for every row, including players without an alliance
				// whose sigil holder is hidden.
				currentLeaderBoardCell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(eventLeaderboard.SigilID);
				// The local player's row is found by name equality; its stripe is removed and a
				// highlight background is shown instead.
				if(eventLeaderboard.PlayerName.Equals(Singleton<cData>.Instance.PlayerData.PlayerName)){
					NGUITools.SetActive (currentLeaderBoardCell.darkOverlay.gameObject, false);
					NGUITools.SetActive (currentLeaderBoardCell.playerRowBackground.gameObject, true);
				}
                // The score texture is fetched once and reused for every row and for the pinned
                // player cell.
                if (scoreImage == null)
                {
                    scoreImage = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(Singleton<cEvent>.Instance.GetCurrentEvent().ScoreImage);
                }
                currentLeaderBoardCell.scoreImage.mainTexture = scoreImage;
				// Rank is the 1-based list index: index 0 uses rank 1 for both the serial label
				// "1." and the reward band lookup.
				ShowUserPrizeImages (currentLeaderBoardCell, i + 1);
				// Asks the UIGrid to lay out its children again after the row is added.
				scrollGridContentView.repositionNow = true;
			}
		}

		// When the user's own event data exists, a pinned player cell and the qualified tag
		// appear. The collider, panel clip, paper and scrollbars each shrink by about 50 units to
		// make room, for example collider 331 to 278 and paper 380 to 330. Without that data the
		// taller sizes are restored.
		if (Singleton<cEventLeaderboard>.Instance.userEventData != null) {
            eventLeaderboardRef.eventQualifiedTag.SetActive(true);
            eventLeaderboardRef.playerCell.SetActive(true);
            eventLeaderboardRef.scrollCollider.height = 278;
            eventLeaderboardRef.scrollViewPanel[Singleton<cEvent>.Instance.eventIndex].SetRect(0.0f, 25.0f, 828.0f, 270.0f);
            eventLeaderboardRef.paperBg.height = 330;
            eventLeaderboardRef.scrollbarBackground[Singleton<cEvent>.Instance.eventIndex].height = 266;
            eventLeaderboardRef.scrollbarForeground[Singleton<cEvent>.Instance.eventIndex].height = 252;

			rEventLeaderboardCell playerCellReference = eventLeaderboardRef.playerCell.GetComponent<rEventLeaderboardCell>();
			// The cell's labels and sigil holder are reactivated first, since an earlier
			// no-alliance pass may have hidden them.
			NGUITools.SetActive (playerCellReference.serialNumberLabel.gameObject, true);
			NGUITools.SetActive (playerCellReference.playerNameLabel.gameObject, true);
			NGUITools.SetActive (playerCellReference.allianceNameLabel.gameObject, true);
			NGUITools.SetActive (playerCellReference.sigilIconHolder.gameObject, true);
			playerCellReference.playerNameLabel.text = Singleton<cEventLeaderboard>.Instance.userEventData.PlayerName;
            if (Singleton<cEventLeaderboard>.Instance.userEventData.AllianceName != Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE"))
            {
                playerCellReference.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(Singleton<cEventLeaderboard>.Instance.userEventData.SigilID);
                playerCellReference.allianceNameLabel.text = Singleton<cEventLeaderboard>.Instance.userEventData.AllianceName;
            }
            else
            {
                NGUITools.SetActive(playerCellReference.sigilIconHolder.gameObject, false);
                NGUITools.SetActive(playerCellReference.allianceNameLabel.gameObject, false);
                Vector3 originalPos = playerCellReference.playerNameLabel.transform.localPosition;
                // In the pinned cell a lone name sits at y -8.39, not at the 0 used in list rows.
                playerCellReference.playerNameLabel.transform.localPosition = new Vector3(originalPos.x, -8.39f, originalPos.z);
            }
			playerCellReference.userlevel.text = Singleton<cEventLeaderboard>.Instance.userEventData.Level.ToString();
			playerCellReference.scoreLbl.text = Singleton<cEventLeaderboard>.Instance.userEventData.Score.ToString();
			// The pinned cell shows the user's playerPosition, which also picks its reward band.
			playerCellReference.serialNumberLabel.text = Singleton<cEventLeaderboard>.Instance.playerPosition.ToString()+".";
            if (scoreImage == null)
            {
                scoreImage = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(Singleton<cEvent>.Instance.GetCurrentEvent().ScoreImage);
            }
            playerCellReference.scoreImage.mainTexture = scoreImage;
            ShowUserPrizeImages(playerCellReference, Singleton<cEventLeaderboard>.Instance.playerPosition);
        } else {
			eventLeaderboardRef.playerCell.SetActive(false);
			eventLeaderboardRef.scrollCollider.height = 331;
			eventLeaderboardRef.scrollViewPanel[Singleton<cEvent>.Instance.eventIndex].SetRect(0.0f, 1.0f, 828.0f, 321.0f);
            eventLeaderboardRef.paperBg.height = 380;
			eventLeaderboardRef.eventQualifiedTag.SetActive (false);
            eventLeaderboardRef.scrollbarBackground[Singleton<cEvent>.Instance.eventIndex].height = 316;
            eventLeaderboardRef.scrollbarForeground[Singleton<cEvent>.Instance.eventIndex].height = 302;
		}
	}

    /// <summary>
    /// Finds the first reward band whose MinRank and MaxRank, both inclusive, contain userRank.
    /// Each prize i of types 4 hero, 3 item, 1 gold or 2 gems is written into slot i, and the slots
    /// are then laid out by how many prizes had one of those types. If no band matches, the cell is
    /// left untouched.
    /// </summary>
    public void ShowUserPrizeImages(rEventLeaderboardCell eventCellRef,int userRank)
    {

        List<mUserRewardInfo> eventRewardDictLeaderBoard = Singleton<cEvent>.Instance.GetCurrentEvent().UserRewardList;
        foreach (mUserRewardInfo userRewardData in eventRewardDictLeaderBoard)
        {
            if (userRank >= userRewardData.MinRank && userRank <=userRewardData.MaxRank)
            {
                eventCellRef.userRewards.SetActive(true);
                int tempUserPrizeCountCollector = 0;
                for (int i = 0; i < userRewardData.UserPrizeList.Count; i++)
                {

                    mEventPrize currnetEventPriceUserPrice = userRewardData.UserPrizeList[i];
                    if (currnetEventPriceUserPrice.PrizeType == 4)
                    { //heros
                        tempUserPrizeCountCollector++;
                        // Prize i always writes slot i, so a slot keeps its prize's position in
                        // the list even when other prize types are skipped.
                        eventCellRef.userRewardTexture[i].mainTexture = Singleton<cCatalog>.Instance.GetHeroImage(currnetEventPriceUserPrice.PrizeHero.HeroImageStage1, currnetEventPriceUserPrice.PrizeHero.IsDownloadedImage);
                    }
                    else if (currnetEventPriceUserPrice.PrizeType == 3)
                    { //items
                        tempUserPrizeCountCollector++;
                        eventCellRef.userRewardTexture[i].mainTexture = Singleton<cCatalog>.Instance.GetUIImage(currnetEventPriceUserPrice.PrizeItem, eventCellRef.userRewardTexture[i]);
                        // Item images are scaled to fit a 38 by 35 box. GetUIImage's MakePixelPerfect
                        // resets the scale first, so a reused cell does not compound it.
                        eventCellRef.userRewardTexture[i].transform.localScale = eventCellRef.userRewardTexture[i].transform.localScale * GenericHelper.GetImageScale(38, 35, eventCellRef.userRewardTexture[i].width, eventCellRef.userRewardTexture[i].height, true);
                    }
                    else if (currnetEventPriceUserPrice.PrizeType == 1)
                    { // gold
                        tempUserPrizeCountCollector++;
                        eventCellRef.userRewardTexture[i].mainTexture = Resources.Load(COIN_REWARD_IMAGE) as Texture;
                    }
                    else if (currnetEventPriceUserPrice.PrizeType == 2)
                    {
                        tempUserPrizeCountCollector++;
                        // gems
                        eventCellRef.userRewardTexture[i].mainTexture = Resources.Load(GEM_REWARD_IMAGE) as Texture;
                    }
                }
                // One prize moves slot 0 to 44 right of the first base position, and two prizes
                // move both slots 22 right; any other count uses the base positions and enables
                // all three slots. Example: a band with gold and gems counts 2, so slot 0 sits at
                // rewardOnePositonX + 22.
                if (tempUserPrizeCountCollector == 1)
                {
                    eventCellRef.userRewardTexture[0].transform.localPosition = new Vector3(rewardOnePositonX + 44, 0, 0);
                    eventCellRef.userRewardTexture[0].enabled = true;
                    eventCellRef.userRewardTexture[1].enabled = false;
                    eventCellRef.userRewardTexture[2].enabled = false;
                }
                else if (tempUserPrizeCountCollector == 2)
                {
                    eventCellRef.userRewardTexture[0].transform.localPosition = new Vector3(rewardOnePositonX + 22, 0, 0);
                    eventCellRef.userRewardTexture[1].transform.localPosition = new Vector3(rewardTwePositonX + 22, 0, 0);
                    eventCellRef.userRewardTexture[0].enabled = true;
                    eventCellRef.userRewardTexture[1].enabled = true;
                    eventCellRef.userRewardTexture[2].enabled = false;
                }
                else
                {
                    eventCellRef.userRewardTexture[0].transform.localPosition = new Vector3(rewardOnePositonX, 0, 0);
                    eventCellRef.userRewardTexture[1].transform.localPosition = new Vector3(rewardTwePositonX, 0, 0);
                    eventCellRef.userRewardTexture[0].enabled = true;
                    eventCellRef.userRewardTexture[1].enabled = true;
                    eventCellRef.userRewardTexture[2].enabled = true;
                }
                // Stops at the first matching band, so overlapping bands resolve to the one that
                // comes earliest in the list.
                break;
            }
        }
    }

	/// <summary>
	/// Loads the row prefab from Resources on first use and returns the cached reference after
	/// that.
	/// </summary>
	public UnityEngine.Object CachedLeaderboardCellObject()
    {
		if (eventLeaderboardCell == null) {
			eventLeaderboardCell = Resources.Load("EventLeaderboardCell");
		}
		return eventLeaderboardCell;
	}

    /// <summary>
    /// Every tab slot that has an event optionally gets its title image loaded, is dimmed to half
    /// alpha, and has its eventLst object deactivated. Slots past the number of events have their
    /// image hidden. The tab at eventIndex is then activated at full alpha, so eventIndex must be a
    /// valid slot.
    /// </summary>
    public void SetEventLst(bool isLoadImage=false)
    {
        for (int i = 0; i < eventLeaderboardRef.eventLst.Length; i++)
        {
            if(i < Singleton<cEvent>.Instance.eventsDataLst.Count)
            {
                if (isLoadImage)
                {
                    eventLeaderboardRef.eventLstImages[i].mainTexture = Singleton<cWebTextureUpdates>.Instance.GetWebTexture(Singleton<cEvent>.Instance.eventsDataLst[i].TitleImage);
                }
                eventLeaderboardRef.eventLstImages[i].color = new Color(1, 1, 1, 0.5f);
                eventLeaderboardRef.eventLst[i].SetActive(false);
            }
            else
            {
                eventLeaderboardRef.eventLstImages[i].gameObject.SetActive(false);
            }
            
        }
        eventLeaderboardRef.eventLst[Singleton<cEvent>.Instance.eventIndex].SetActive(true);
        eventLeaderboardRef.eventLstImages[Singleton<cEvent>.Instance.eventIndex].color = new Color(1, 1, 1, 1);
    }

	/// <summary>
	/// Switches to the prizes panel and undoes the pinned-cell layout by restoring paper height 380
	/// and hiding the qualified tag.
	/// </summary>
	public void LoadEventPrizes(){
        
        EnableEventPrizePanel();
        eventLeaderboardRef.paperBg.height = 380;
        eventLeaderboardRef.eventQualifiedTag.SetActive(false);
		string cardColor = Singleton<cEvent>.Instance.GetCurrentEvent().EventCardColor;
		Color eventCardColor = new Color();
		ColorUtility.TryParseHtmlString (cardColor, out eventCardColor);
		List<mEventPrize>  topPrizesList = Singleton<cEvent>.Instance.GetCurrentEvent().EventTopPrizesList;
		// Card i is filled from top prize i, so the list must be no longer than the prize card
		// arrays.
		for(int i=0;i<topPrizesList.Count;i++){
			mEventPrize currnetEventPriceUserPrice = topPrizesList[i];
			// The UV rect is reset to the full texture before each card gets its new image.
			eventLeaderboardRef.eventPrizesImage[i].uvRect = new	 Rect(0f,0f,1f,1f);
			eventLeaderboardRef.eventPrizeCardBg[i].color = eventCardColor;
			// Items show attack and defense, with -1 shown as "0", and are scaled to fit 140 by
			// 190.
			if(currnetEventPriceUserPrice.PrizeType == 3){
                eventLeaderboardRef.eventPrizesImage[i].MakePixelPerfect();
				eventLeaderboardRef.eventPrizeCount[i].gameObject.SetActive(false);
				eventLeaderboardRef.eventPrizeAttack[i].gameObject.SetActive(true);
				eventLeaderboardRef.eventPrizeDefence[i].gameObject.SetActive(true);
				eventLeaderboardRef.eventPrizesImage[i].mainTexture = Singleton<cCatalog>.Instance.GetUIImage(currnetEventPriceUserPrice.PrizeItem,eventLeaderboardRef.eventPrizesImage[i]);
                eventLeaderboardRef.eventPrizesImage[i].transform.localScale = eventLeaderboardRef.eventPrizesImage[i].transform.localScale * GenericHelper.GetImageScale(140, 190, eventLeaderboardRef.eventPrizesImage[i].width, eventLeaderboardRef.eventPrizesImage[i].height, true);
				eventLeaderboardRef.eventPrizeAttack[i].text = (currnetEventPriceUserPrice.PrizeItem.Attack == -1 ? "0" : "" + currnetEventPriceUserPrice.PrizeItem.Attack);
				eventLeaderboardRef.eventPrizeDefence[i].text = (currnetEventPriceUserPrice.PrizeItem.Defense == -1 ? "0" : "" + currnetEventPriceUserPrice.PrizeItem.Defense);
				 eventLeaderboardRef.eventPrizeName[i].text = currnetEventPriceUserPrice.PrizeItem.ItemName;

			}else if(currnetEventPriceUserPrice.PrizeType == 4){
                eventLeaderboardRef.eventPrizesImage[i].MakePixelPerfect();
                eventLeaderboardRef.eventPrizeCount[i].gameObject.SetActive(false);
				eventLeaderboardRef.eventPrizeAttack[i].gameObject.SetActive(true);
				eventLeaderboardRef.eventPrizeDefence[i].gameObject.SetActive(true);
				eventLeaderboardRef.eventPrizesImage[i].mainTexture = Singleton<cCatalog>.Instance.GetHeroImage(currnetEventPriceUserPrice.PrizeHero.HeroImageStage1, currnetEventPriceUserPrice.PrizeHero.IsDownloadedImage); 
                // For heroes, the fixed 202 by 215 size set after the texture replaces any size
                // that MakePixelPerfect gave.
                eventLeaderboardRef.eventPrizesImage[i].width = 202;
                eventLeaderboardRef.eventPrizesImage[i].height = 215;
                eventLeaderboardRef.eventPrizeAttack[i].text = "" + currnetEventPriceUserPrice.PrizeHero.BaseAttack;
				eventLeaderboardRef.eventPrizeDefence[i].text =  "" + currnetEventPriceUserPrice.PrizeHero.BaseDefense;
				 eventLeaderboardRef.eventPrizeName[i].text = currnetEventPriceUserPrice.PrizeHero.HeroName;

			}else if(currnetEventPriceUserPrice.PrizeType == 1){
                eventLeaderboardRef.eventPrizesImage[i].MakePixelPerfect();
                // Gold and gems hide attack and defense, use a localized name and get a fixed 127
                // by 121 size.
                eventLeaderboardRef.eventPrizeAttack[i].gameObject.SetActive(false);
				eventLeaderboardRef.eventPrizeDefence[i].gameObject.SetActive(false);
                eventLeaderboardRef.eventPrizeName[i].text = Singleton<cLocale>.Instance.GetString("KEY_GOLD");
                eventLeaderboardRef.eventPrizesImage[i].mainTexture = Resources.Load(COIN_REWARD_IMAGE) as Texture;
                eventLeaderboardRef.eventPrizesImage[i].width = 127;
                eventLeaderboardRef.eventPrizesImage[i].height = 121;


            }else if(currnetEventPriceUserPrice.PrizeType == 2){
                eventLeaderboardRef.eventPrizesImage[i].MakePixelPerfect();
                eventLeaderboardRef.eventPrizeAttack[i].gameObject.SetActive(false);
				eventLeaderboardRef.eventPrizeDefence[i].gameObject.SetActive(false);
                eventLeaderboardRef.eventPrizeName[i].text = Singleton<cLocale>.Instance.GetString("KEY_GEMS");
                // gems
                eventLeaderboardRef.eventPrizesImage[i].mainTexture = Resources.Load(GEM_REWARD_IMAGE) as Texture;
                eventLeaderboardRef.eventPrizesImage[i].width = 127;
                eventLeaderboardRef.eventPrizesImage[i].height = 121;

            }
        }
	}

	public void EnableEventPrizePanel(){
		eventLeaderboardRef.eventPrizePanel.SetActive(true);
        eventLeaderboardRef.eventLeaderboaedPanel.SetActive(false);
	}
	
	public void EnableEventLeaderboardPanel(){
        eventLeaderboardRef.eventPrizePanel.SetActive(false);
        eventLeaderboardRef.eventLeaderboaedPanel.SetActive(true);
	}

	/// <summary>
	/// Shows the qualified badge for each event index whose EventId is in the user's qualified
	/// dictionary. Badges are only turned on here, never off.
	/// </summary>
	public void SetUserQualifiedTag(){
		for(int i=0;i<Singleton<cEvent>.Instance.eventsDataLst.Count;i++){
			if(Singleton<cEventLeaderboard>.Instance.userQualifiedEventDict != null && Singleton<cEventLeaderboard>.Instance.userQualifiedEventDict.Count > 0 && 
			   Singleton<cEventLeaderboard>.Instance.userQualifiedEventDict.ContainsKey(Singleton<cEvent>.Instance.eventsDataLst[i].EventId)){
                eventLeaderboardRef.eventQualifiedImages[i].SetActive(true);

			}
		}
	}
	
	/// <summary>
	/// Registered with the view stack as the screen's close callback. It re-enables the HUD, pops
	/// the screen and destroys it, so a later Open builds it anew.
	/// </summary>
	public void Close()
    {
        Singleton<cHUD> .Instance.EnableHud();
		Singleton<cViewStack> .Instance.PopView(eventLeaderboard);
        GameObject.Destroy(eventLeaderboard);
    }
}
