/*
 * Runs the stats screen, which has a skills tab and an armory tab. On the first Open it loads the
 * "stats" prefab from Resources, parents it to the HUD camera and pushes it onto cViewStack with
 * CheckToClose as its close handler. Later calls while the screen is open only switch tabs.
 * currentTab records which tab view is active, and CloseTab and SelectTab both act on it. Close
 * destroys the prefab, pops the view and restores the HUD and the hub map camera.
 */
using UnityEngine;

public class cStats : Singleton<cStats> 
{
	public CurrentView currentTab = CurrentView.None;

	public rStats statsRef;
	public rFrames rFrames;
	string selectedTabName = "tabSelected";
	string normalTabName = "tabUnselected";
	UITexture mask;
	Shader shader;
	public bool isOpen = false;
	/// <summary>
	/// The alpha is 130/255, about 0.51, so disabled buttons draw at roughly half opacity.
	/// </summary>
	public Color disableStateColor = new Color(1f, 1f ,1f, 130f/255f);
	private GameObject statsPrefab;

	bool shouldToggleHUD;

	public enum CurrentView
	{
		None,
		skills,
		armory,
	}

	protected cStats()
	{
	}

	public void Open(CurrentView type, bool shouldToggleHUD = true)
	{
		if(!isOpen)
		{
			// statsRef is only set here, so every other member that reads statsRef needs Open to
			// have run first.
			statsPrefab = Instantiate(Resources.Load("stats")) as GameObject;
			statsRef = statsPrefab.GetComponent<rStats>();

			statsPrefab.transform.parent=Singleton<cHUD>.Instance.hudRefs.camera.transform;
			statsPrefab.transform.localPosition=Vector3.zero;
			statsPrefab.transform.localScale=Vector3.one;
			
			currentTab = CurrentView.None;

			Singleton<cViewStack>.Instance.PushView(statsPrefab, CheckToClose, ViewScreen.FullScreenBlurr);
		}
		else
		{
			// When the screen is already open, the current tab is hidden and reset to None before
			// the requested tab is shown.
			CloseTab();
		}
		// Any type other than skills, None included, opens the armory tab.
		if(type==CurrentView.skills)
		{
			currentTab = CurrentView.skills;
			NGUITools.SetActive(statsRef.skillsViewRef.gameObject,true);
			Singleton<cSkills>.Instance.Open();
		}
		else
		{
			currentTab = CurrentView.armory;
			NGUITools.SetActive(statsRef.armoryViewRef.gameObject, true);
			Singleton<cArmory>.Instance.Open();
		}
		Init();
		SetSkillNotifications(Singleton<cData>.Instance.PlayerData.SkillPoints); 
		SelectTab();
		Singleton<cHUD>.Instance.DisableHud();
		isOpen = true;
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(false);

		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			Singleton<cTutorialNew>.Instance.SkillsOpened();
		}
	}
	

	
	void Init()
	{
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			statsRef.playerName.text = Singleton<cTutorialNew>.Instance.tutorialPlayerName;
		}
		else
		{
			statsRef.playerName.text = Singleton<cData>.Instance.PlayerData.PlayerName;
		}
		statsRef.playerLevel.text = Singleton<cData>.Instance.PlayerData.Level.ToString();
		statsRef.coins.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		statsRef.gems.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_SKILLS",statsRef.skillsTabLabel);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMORY",statsRef.armoryTabLabel);
		
		shader = statsRef.shader;
		mask = statsRef.mask;
		// The hero image goes back to a fixed base position before CreateHero adds its offset, so
		// repeated Init calls don't pile up the shift.
		statsRef.heroImage.transform.localPosition = new Vector3(-4,-105,0);
		if(Singleton<cData>.Instance.PlayerData.Leader!=null)
		{
			NGUITools.SetActive(statsRef.heroImage.transform.parent.gameObject, true);
			NGUITools.SetActive(statsRef.noHeroImage.gameObject, false);
			CreateHero(statsRef.heroImage);
		}
		else
		{
			NGUITools.SetActive(statsRef.heroImage.transform.parent.gameObject, false);
			NGUITools.SetActive(statsRef.noHeroImage.gameObject, true);

		}
		// With no AllianceId the info group sits at y -14, otherwise at y 0; x and z stay as they
		// are.
		if(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId==null)
		{
			statsRef.playerInfoGrp.localPosition = new Vector3(statsRef.playerInfoGrp.localPosition.x,-14,statsRef.playerInfoGrp.localPosition.z);
		}
		else
		{
			statsRef.playerInfoGrp.localPosition = new Vector3(statsRef.playerInfoGrp.localPosition.x,0,statsRef.playerInfoGrp.localPosition.z);
		}
		if(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName!= null)
		{
			statsRef.allianceName.text = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName;
			statsRef.allianceImage.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);
		}
		else
		{
		statsRef.allianceInfoGrp.gameObject.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Puts the leader's evolution texture on heroSprite and masks it with the mask and shader that
	/// Init stored. It then moves the sprite by the image offsets times -0.67: offsets (30, -15)
	/// move it by (-20.1, 10.05). Returns the texture, or null when there is no leader.
	/// </summary>
	Texture CreateHero(UITexture heroSprite)
	{
		mHero hero = Singleton<cData>.Instance.PlayerData.Leader;
		if(hero == null)
		{
			return null;
		}
		Texture currentTexture = hero.GetImageNameAccToEvolution();
		heroSprite.mainTexture = currentTexture;
		float imageOffsetX =  hero.GetImageOffsetsAccToEvolution().x;
		float imageOffsetY =  hero.GetImageOffsetsAccToEvolution().y;
		GenericHelper.MaskTexture(heroSprite,mask,new Vector2(imageOffsetX, imageOffsetY),shader);
		heroSprite.transform.localPosition = new Vector3(heroSprite.transform.localPosition.x + imageOffsetX*-0.67f,heroSprite.transform.localPosition.y + imageOffsetY*-0.67f,heroSprite.transform.position.z);
		return currentTexture;
	}
	
	/// <summary>
	/// If cSkills reports unsaved changes, a yes/no dialog opens where Yes saves through
	/// SaveSkillsBeforeClose and No calls Close. Otherwise the screen closes at once.
	/// </summary>
	public void CheckToClose()
	{
		if(Singleton<cSkills>.Instance.HasUpdatedSkills())
		{
			Singleton<cYesNoDialog>.Instance.Show("KEY_CONFIRMATION", "KEY_SAVE_SKILL_POINTS_ON_EXIT", "KEY_YES", "KEY_NO",SaveSkillsBeforeClose, Close);
			return;
		}
		
		Close();
	}
	
	/// <summary>
	/// Also resets cArmory's sort to attack and clears its ListsInitialized flag. It sets
	/// cSkills.isOpen to false, so the next LoadSkillsTab calls cSkills.Open again.
	/// </summary>
	public void Close()
	{
		isOpen = false;
		CloseTab();
		
		Destroy(statsRef.gameObject);
		Singleton<cHUD>.Instance.EnableHud();

		Singleton<cArmory>.Instance.sortType = cArmory.SortType.attack;
		Singleton<cArmory>.Instance.ListsInitialized = false;
		Singleton<cHubMapPanel>.Instance.CheckForHubMapOpenedAndEnable2DCameraEventType(true);
		
		Singleton<cViewStack>.Instance.PopView(statsPrefab);
		Singleton<cSkills>.Instance.isOpen = false;
		
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			Singleton<cTutorialNew>.Instance.SkillClosed();
		}
	}
	
	/// <summary>
	/// Passes true to AssignSkills and does not call Close itself.
	/// </summary>
	public void SaveSkillsBeforeClose()
	{
		Singleton<cSkills>.Instance.AssignSkills(true);
	}
	
	public void LoadSkillsTab()
	{
		// Clicking the tab that is already active does nothing. cSkills.Open runs only when
		// cSkills isn't open, but SetLabelsOnTabSwitch runs on every switch.
		if(currentTab == CurrentView.skills) return;
		CloseTab();
		currentTab = CurrentView.skills;
		NGUITools.SetActive(statsRef.skillsViewRef.gameObject, true);
		
		if(!Singleton<cSkills>.Instance.isOpen)
		{
			Singleton<cSkills>.Instance.Open();
		}
		
		SelectTab();
		Singleton<cSkills>.Instance.SetLabelsOnTabSwitch();
	}
	
	public void LoadArmoryTab()
	{
		// cArmory.Open runs on every switch to this tab, unlike the skills tab.
		if(currentTab == CurrentView.armory) return;
		CloseTab();
		currentTab = CurrentView.armory;
		NGUITools.SetActive(statsRef.armoryViewRef.gameObject, true);
		SelectTab();
		Singleton<cArmory>.Instance.Open();
	}
	
	/// <summary>
	/// currentTab always ends as None, so callers set it again before they call SelectTab.
	/// </summary>
	public void CloseTab()
	{
		if(currentTab == CurrentView.skills)
		{
			NGUITools.SetActive(statsRef.skillsViewRef.gameObject, false);
		}
		else if(currentTab == CurrentView.armory)
		{
			NGUITools.SetActive(statsRef.armoryViewRef.gameObject, false);
		}
		currentTab = CurrentView.None;
	}
	
	/// <summary>
	/// When currentTab is None, neither tab's sprite or color changes.
	/// </summary>
	public void SelectTab()
	{
		if(currentTab == CurrentView.skills)
		{
			statsRef.skillsTab.normalSprite=selectedTabName;
			statsRef.armoryTab.normalSprite=normalTabName;
			GenericHelper.SetSelectedTabTextColor(statsRef.skillsTabLabel);
			GenericHelper.SetUnselectedTabTextColor(statsRef.armoryTabLabel);
		}
		else if(currentTab == CurrentView.armory)
		{
			statsRef.armoryTab.normalSprite=selectedTabName;
			statsRef.skillsTab.normalSprite=normalTabName;
			GenericHelper.SetSelectedTabTextColor(statsRef.armoryTabLabel);
			GenericHelper.SetUnselectedTabTextColor(statsRef.skillsTabLabel);
		}
	}
	
	public void RefreshStats ()
	{
		statsRef.coins.text = Singleton<cData>.Instance.PlayerData.Gold.ToString();
		statsRef.gems.text = Singleton<cData>.Instance.PlayerData.Gems.ToString();
	}
	
	public void SetSkillNotifications(int skillsCount )
	{
		// The badge shows only for counts above zero.
		if(skillsCount > 0 )
		{
			NGUITools.SetActive(statsRef.notification, true);
			statsRef.notificationLbl.text = skillsCount.ToString();
		}
		else
		{
			NGUITools.SetActive(statsRef.notification, false);
		}
	}
}
