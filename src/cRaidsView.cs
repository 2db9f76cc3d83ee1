/*
 * Runs the full-screen raids screen. Open loads the raids prefab, pushes it on the view stack
 * under the HUD camera, draws the player's leader portrait and header stats, and then selects the
 * raids or war tab. The raids tab fills the prefab's existing grid cells from the raid dictionary
 * held by cRaids, or asks cRaidsServer for the list when that dictionary is empty. The rRaidsView
 * reference, the cached leaderHero and currentTab are shared state that Close clears, so Open must
 * run before any other method touches rRaidsView.
 */
using System;
using System.Collections.Generic;
using UnityEngine; 

public class cRaidsView : Singleton<cRaidsView> {

	/// <summary>
	/// Set false on each Open and true at the end of LoadRaidList; RaidsTabClicked reads it so
	/// switching back from the war tab does not rebuild the grid.
	/// </summary>
	private bool isRaidListLoaded;

	public rRaidsView rRaidsView;
	/// <summary>
	/// Last leader drawn by MaskMyLeader, so repeat calls can skip reloading the portrait; cleared
	/// by Close and when the player has no leader.
	/// </summary>
	private mHero leaderHero;
	
	/// <summary>
	/// Close puts this back to None, so the first tab selection after each Open always gets past
	/// the same-tab guards.
	/// </summary>
	public cRaidsView.CurrentTab currentTab=CurrentTab.None;
	
//<-------Public Interfaces-------->	
	
	public void Open(OpenTab tab = OpenTab.Raids)
	{ 
		// Reset so the raids tab fills the grid of the new prefab instance rather than assuming an
		// earlier one was loaded.
		isRaidListLoaded = false;
		Singleton<cHUD>.Instance.DisableHud(); 
		Singleton<cIso>.Instance.isUIOpen = true; 

		//Play BGM
		Singleton<cAudioUtilities>.Instance.PlayBgmRaid ();

		GameObject resource = Instantiate(Resources.Load("RaidsPrefab")) as GameObject;
		// The back button on this view is routed to cRaids.CloseForBackButton.
		Singleton<cViewStack>.Instance.PushView(resource, Singleton<cRaids>.Instance.CloseForBackButton, ViewScreen.FullScreenBlurr);
		// After parenting under the HUD camera, local position and scale are reset so the prefab
		// sits centred at its authored size.
		resource.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		resource.transform.localPosition = Vector3.zero;
		resource.transform.localScale = Vector3.one;
		rRaidsView = resource.GetComponent<rRaidsView>();
		
		// Both calls read rRaidsView, so they must come after the GetComponent above.
		MaskMyLeader();
		Initialize();
		// With OpenTab.None, no tab handler runs and currentTab stays None.
		if(tab == OpenTab.Raids)
		{
			RaidsTabClicked();
		}
		else if(tab == OpenTab.War)
		{
			WarTabClicked();
		}
		
		Singleton<cLevelUp>.Instance.CheckForLevelUp();
	}
	
	public void Initialize()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_BATTLE", rRaidsView.raidsBtnLbl); 
		Singleton<cLocale>.Instance.SetLabelString("KEY_WAR", rRaidsView.warsBtnLbl); 
		Singleton<cLocale>.Instance.SetLabelString("KEY_WAR_COMING_SOON", rRaidsView.warComingSoonLbl); 
		Singleton<cLocale>.Instance.SetLabelString("KEY_NO_OPPONENTS", rRaidsView.noOpponensfoundLbl); 

		rRaidsView.raidsBtn.normalSprite="tabSelected";
		
		// The integer overload of Random.Range excludes its upper bound, so with 5 tip keys the
		// index is 0 to 4.
		int CountOfTips = UnityEngine.Random.Range(0,gLocale.KEY_RAIDS_TIP.Length);
		string tipKey = gLocale.KEY_RAIDS_TIP[CountOfTips];
		
		Singleton<cLocale>.Instance.SetLabelString(tipKey,rRaidsView.tipsLable);
		UpdateHud();
	}
	
	public void UpdateHud()
	{
		// Update the stamina
		rRaidsView.staminaLbl.text = Singleton<cData>.Instance.PlayerData.Stamina + "/"+ Singleton<cData>.Instance.PlayerData.StaminaCap;
		
		// During the tutorial the scripted player name is shown instead of the real one.
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			rRaidsView.playerName.text = Singleton<cTutorialNew>.Instance.tutorialPlayerName;
		}
		else
		{
			rRaidsView.playerName.text = Singleton<cData>.Instance.PlayerData.PlayerName;
		}
		
		
		
		// A null alliance id is treated as no alliance: the label shows the localized text and is
		// shifted, and the sigil and its frame are hidden.
		if(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId != null)
		{
			rRaidsView.allianceName.text = Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceName;
			rRaidsView.allianceSigil.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceSigil);
		}
		else
		{
			rRaidsView.allianceName.text = Singleton<cLocale>.Instance.GetString("KEY_NO_ALLIANCE");
			
			rRaidsView.allianceName.transform.localPosition = new Vector3(15,-2,1);
			
			rRaidsView.allianceSigil.gameObject.SetActive(false);
			
			rRaidsView.noAllianceIcon.SetActive(true);
	
			rRaidsView.allianceSigilFrame.gameObject.SetActive(false);
	
		}
		
		rRaidsView.armySizeLbl.text = Singleton<cData>.Instance.PlayerData.ArmyCount.ToString();

		rRaidsView.levelLbl.text = Singleton<cData>.Instance.PlayerData.Level.ToString();

		UpdateStaminaTimer();
	}
	
	public void MaskMyLeader()
	{
		// The as cast gives null when Leader is missing or is not an mHero, and both cases take
		// the placeholder branch.
		mHero h = Singleton<cData>.Instance.PlayerData.Leader as mHero;
				
		if(h == null)
		{
			rRaidsView.leaderTextureFrame.gameObject.GetComponent<UIButton>().normalSprite="tutorialHeroHolder";
			rRaidsView.leaderTextureFrame.spriteName="tutorialHeroHolder";
			rRaidsView.leaderTexture.mainTexture=null;
			rRaidsView.leaderTexture.material=null;
			leaderHero=null;
			return;
		}
		else
		{
			rRaidsView.leaderTextureFrame.gameObject.GetComponent<UIButton>().normalSprite="heroHolder";
			rRaidsView.leaderTextureFrame.spriteName="heroHolder";
		}
		
		// The frame sprite is set before this early return, so it is correct even when the
		// portrait texture is reused.
		if(leaderHero!=null && leaderHero.Equals(h))
		{
			return;
		}
		leaderHero=h;
		
		
		Texture leaderTexture = h.GetImageNameAccToEvolution();
		rRaidsView.leaderTexture.mainTexture = leaderTexture;
		
		float x=h.GetImageOffsetsAccToEvolution().x;
		float y=h.GetImageOffsetsAccToEvolution().y;
		
		GenericHelper.MaskTexture(rRaidsView.leaderTexture, rRaidsView.mask, new Vector2(x,y), Shader.Find("Unlit/Transparent Maskedd"));
		rRaidsView.leaderTexture.transform.localPosition = new Vector3(-4f ,-92f, 0f);
		
		// The portrait is shifted against its image offset at 0.6 scale from the base (-4, -92).
		// For example, offset (10, 20) gives (-10, -104). Z is taken from the world position.
		rRaidsView.leaderTexture.transform.localPosition =new Vector3(rRaidsView.leaderTexture.transform.localPosition.x+(x*-.6f),rRaidsView.leaderTexture.transform.localPosition.y+(y*-.6f),rRaidsView.leaderTexture.transform.position.z);
		
	}
	
	/// <summary>
	/// Copies a 170 by 190 pixel region of the texture, starting at (160, 320) plus pixelOffset,
	/// into a new texture and assigns it back. For example, offset (12, -8) reads from (172, 312).
	/// </summary>
	public void CreateCroppedTex(UITexture tex, Vector2 pixelOffset)
	{
		int xOffset =0;
		int yOffset = 0;
		
		// Both offsets start at zero, so after halving the size stays 170 by 190 and the start
		// stays (160, 320).
		xOffset/=2;
		yOffset/=2;
		
		int widthOfTexture = 170+xOffset;
		int heightOfTexture = 190+yOffset;
		
		int cropStartX = 160 - xOffset;
		int cropStartY = 320 - yOffset;
       
		Texture2D sourceTexture = tex.mainTexture as Texture2D;
        
		// Any exception here, such as a rectangle outside the texture, is caught and discarded,
		// and tex keeps its uncropped texture.
		try
		{
	        // Crop the source
	        Sprite sprite = Sprite.Create(sourceTexture, new Rect(cropStartX+pixelOffset.x, cropStartY+pixelOffset.y, widthOfTexture, heightOfTexture), new Vector2(.5f,.5f));
	        Color[] croppedPixels = sprite.texture.GetPixels((int)sprite.textureRect.x, (int)sprite.textureRect.y, widthOfTexture, heightOfTexture);
	       
	        // Create a new Texture2D and assign the cropped pixels
	        Texture2D croppedTexture = new Texture2D(widthOfTexture, heightOfTexture, TextureFormat.ARGB32, false);
	        // Point filtering keeps the copied pixels unblended when the texture is scaled.
	        croppedTexture.filterMode = FilterMode.Point;
	        croppedTexture.SetPixels(croppedPixels);
	        croppedTexture.Apply();
	
	        // Assign the cropped texture back to the UI texture
	        tex.mainTexture = croppedTexture;
		}
		 catch(Exception)
		 {
			 
		 }
	}
	
	/// <summary>
	/// No cells are created: raids are written into the grid's existing children in order, and any
	/// children left over are hidden.
	/// </summary>
	public void LoadRaidList(Dictionary<string, mRaidsListItem> raidsList)
	{
		NGUITools.SetActive(rRaidsView.grid.gameObject, true);
		List<Transform> children = rRaidsView.grid.GetChildList();
		int i =0;
		if(raidsList.Count == 0)
		{
			NGUITools.SetActive(rRaidsView.emptyRaidImage.gameObject, true);
			NGUITools.SetActive(rRaidsView.paperBackground.gameObject, false);
		}
		// Two passes over the same dictionary put raids not yet attacked first and attacked ones
		// after them. The counter i carries across both passes, so it gives each cell's final row.
		for(int pass=0; pass<2; pass++)
		foreach(KeyValuePair<string,mRaidsListItem> pair in raidsList)
		{
			// This only leaves the inner foreach; pass 1 still starts and breaks on its first
			// item.
			if(i>=children.Count)
			{
				break;
			}
			mRaidsListItem raidItem = pair.Value;
			if(pass==0 && raidItem.IsAttacked)
			{
				continue;
			}
			else if(pass==1 && !raidItem.IsAttacked)
			{
				continue;
			}
			
			rRaidsCell cell = children[i].gameObject.GetComponent<rRaidsCell>();
			int HeroId = raidItem.HeroId;
			mHero h = null;
			// Only hero ids above the tutorial id that are not the tutorial default get a cropped
			// portrait; the rest show the no_champ image.
			if(HeroId > Singleton<cRaidsServer>.Instance.tutorialHeroId && HeroId != gTutorial.KEY_TUTORIAL_INT_DEFAULT )
			{
				mHeroBase tempADS= GenericHelper.GetValue<string,mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, HeroId.ToString());
				h  = new mHero(null,tempADS,null);
				h.Evolution = raidItem.HeroEvolution;
				Texture heroTexture = h.GetImageNameAccToEvolution();
				cell.leaderTexture.mainTexture = heroTexture;
				float offsetX = h.GetImageOffsetsAccToEvolution().x;
				float offsetY = h.GetImageOffsetsAccToEvolution().y;
				CreateCroppedTex(cell.leaderTexture,new Vector2(offsetX,offsetY));
			}
			else
			{
				cell.leaderTexture.mainTexture = Resources.Load("no_champ") as Texture;
			}
			cell.playerName = raidItem.Name;
			cell.playerNameLbl.text = raidItem.Name;
			cell.armySizeLbl.text = raidItem.ArmySize.ToString();
			cell.levelLbl.text = raidItem.Level.ToString();
			cell.honorPointsGainLbl.text = "+"+raidItem.HonorPointsGain;
			cell.honorPointsLoseLbl.text = "-"+raidItem.HonorPointsLoss;
			cell.xpLootLbl.text = "" + raidItem.WinXp;
			NGUITools.SetActive(cell.strip.gameObject, false);
			
			// Striping follows the sorted row index: rows 1, 3, 5 and so on get the dark overlay.
			if(i%2!=0)
			{
				NGUITools.SetActive(cell.darkOverlay.gameObject, true);
			}
			
			// An alliance name equal to the tutorial hero id as text is handled the same as a
			// missing alliance.
			if(raidItem.AllianceName!=null && raidItem.AllianceName!=Singleton<cRaidsServer>.Instance.tutorialHeroId.ToString())
			{
				cell.allianceNameLbl.text = raidItem.AllianceName;
				cell.allianceIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(raidItem.AllianceSigil);
			}
			else
			{
				cell.allianceIcon.gameObject.SetActive(false);
				
			}
			
			// Attacked rows turn off the attack button's collider so it ignores taps, grey its
			// label, start its colour tween and show the strip.
			if(raidItem.IsAttacked)
			{
				cell.attackBtnLbl.color = Color.gray;
				BoxCollider collider = cell.attackBtn.GetComponent<BoxCollider>();
				collider.enabled = false;
				TweenColor tc = cell.attackBtn.GetComponent<TweenColor>();
				tc.enabled = true;
				NGUITools.SetActive(cell.strip.gameObject, true);
				cell.avatar_frame.spriteName = "avatar_frame_disabled";
			}
			
			Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK", cell.attackBtnLbl); 
			Singleton<cLocale>.Instance.SetLabelString("KEY_SCOUT", cell.scoutBtnLbl); 
			
			
			i++;
			cell.transform.parent = rRaidsView.grid.transform;
		}
		
		// For example, with 10 cells and 6 raids, cells 6 to 9 are deactivated.
		for(; i<children.Count;i++)
		{
			NGUITools.SetActive(children[i].gameObject, false);
		}
		
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			Singleton<cTutorialNew>.Instance.RaidListLoaded();
		}
		// Scroll position and grid layout are reset after the cells have been filled and shown or
		// hidden.
		rRaidsView.scrollView.ResetPosition();
		rRaidsView.grid.Reposition();
		isRaidListLoaded = true;
	}
	
	public void RaidsTabClicked()
	{
		if(currentTab == CurrentTab.Raids) return;
		currentTab = CurrentTab.Raids;
		SelectUnslectTabs(true,false);
		// When the list is already loaded, only the tab visuals change.
		if(!isRaidListLoaded)
		{
			// The grid stays hidden until LoadRaidList turns it back on.
			NGUITools.SetActive(rRaidsView.grid.gameObject, false);

			// An empty cached dictionary starts a server request; otherwise the cached raids are
			// drawn at once.
			if(Singleton<cRaids>.Instance.RaidsListDict.Count<1)
			{
				Singleton<cRaidsServer>.Instance.getRaidList();
			}
			else
			{
				LoadRaidList(Singleton<cRaids>.Instance.RaidsListDict);
			}
		}
	}
	
	public void WarTabClicked()
	{
		// The war tab does nothing during the tutorial.
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			return;
		}
		
		if(currentTab == CurrentTab.War) return;
		currentTab = CurrentTab.War;
		SelectUnslectTabs(false,true);
				
	}
	
	/// <summary>
	/// Both tabs are first set to unselected and all tab content hidden; then only the chosen tab
	/// is enabled. If both flags are true, raids wins; if both are false, nothing is shown.
	/// </summary>
	private void SelectUnslectTabs(bool showRaids,bool showWar)
	{
		rRaidsView.emptyRaidImage.gameObject.SetActive(false);
		rRaidsView.scrollDrag.SetActive(false);
		rRaidsView.scrollView.gameObject.SetActive(false);
		rRaidsView.raidsBtn.normalSprite="tabUnselected";
		GenericHelper.SetUnselectedTabTextColor(rRaidsView.raidsBtnLbl);
		NGUITools.SetActive(rRaidsView.noWarBg, false);
		rRaidsView.warsBtn.normalSprite = "tabUnselected";
		GenericHelper.SetUnselectedTabTextColor(rRaidsView.warsBtnLbl);
		
		if(showRaids)
		{
			rRaidsView.scrollDrag.SetActive(true);
			rRaidsView.scrollView.gameObject.SetActive(true);
			rRaidsView.raidsBtn.normalSprite="tabSelected";
			GenericHelper.SetSelectedTabTextColor(rRaidsView.raidsBtnLbl);
		}
		else if(showWar)
		{
			rRaidsView.noWarBg.SetActive(true);
			rRaidsView.warsBtn.normalSprite="tabSelected";
			GenericHelper.SetSelectedTabTextColor(rRaidsView.warsBtnLbl);

		}
	
		
	}
	
	public void UpdateStaminaTimer()
	{
		// At the stamina cap the timer reads 00:00; otherwise it shows the formatted seconds until
		// the next stamina point.
		if(Singleton<cData>.Instance.PlayerData.Stamina == Singleton<cData>.Instance.PlayerData.StaminaCap)
		{
			rRaidsView.staminaTimerLbl.text = "00:00";
		}
		else
		{
			rRaidsView.staminaTimerLbl.text = GenericHelper.getTimerStringValue(Singleton<cData>.Instance.GameData.NextStaminaSec);		
		}	
	}
	
	/// <summary>
	/// A second call finds rRaidsView null and skips the destroy, but still re-enables the HUD and
	/// resets the tab.
	/// </summary>
	public void Close(bool shouldCleanMemory)
	{
		Singleton<cHUD>.Instance.EnableHud();
		currentTab = CurrentTab.None;
		Singleton<cIso>.Instance.isUIOpen = false;
		if(rRaidsView != null)
			GameObject.Destroy(rRaidsView.gameObject);
		rRaidsView = null;
		leaderHero=null;
		if(shouldCleanMemory)
		{
			GenericHelper.FreeMemory();
		}
	}
	/// <summary>
	/// CurrentTab records the tab that is shown, while OpenTab is the tab requested from Open.
	/// </summary>
	public enum CurrentTab
	{
		None,
		Raids,
		War
	}
	public enum OpenTab
	{
		None,
		Raids,
		War
	}

}
