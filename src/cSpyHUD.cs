/*
 * Shows a panel about the player being spied on. Open instantiates the SpyHUD prefab, registers it
 * on the view stack with BackClicked as its back action, fills labels from GameData.SpyUserData,
 * hides the attack button where attacking is not allowed and plays a scale-in tween. The click
 * handlers open other screens or start a battle, and BackClicked fades back to the base and
 * destroys the panel through Close. spyHUDRef holds the prefab's references that most methods
 * read, so Open must run before them.
 */
using DG.Tweening;

public class cSpyHUD : Singleton<cSpyHUD>
{
	/// <summary>
	/// Set in Open and cleared in Close.
	/// </summary>
	private rSpyHUD spyHUDRef;

	private UnityEngine.GameObject spyHUD;

	public bool isOpen;

	/// <summary>
	/// Cached from spyHUDRef in SetLeaderHero for CreateHero's masking.
	/// </summary>
	private UITexture mask;

	private UnityEngine.Shader shader;

	protected cSpyHUD()
	{
	}

	/// <summary>
	/// uiState is the type of the screen the spy view was opened from, which ToggleSpyHUD compares
	/// with singleton types.
	/// </summary>
	public void Open(System.Type uiState)
	{
		this.isOpen = true;
		UnityEngine.Object original = UnityEngine.Resources.Load("SpyHUD");
		this.spyHUD = (UnityEngine.Object.Instantiate(original) as UnityEngine.GameObject);
		Singleton<cViewStack>.Instance.PushView(this.spyHUD, new System.Action(this.BackClicked), ViewScreen.Dialog);
		// Parenting to the HUD camera and resetting local position and scale places the panel at
		// the camera's origin at normal size.
		this.spyHUD.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		this.spyHUD.transform.localPosition = UnityEngine.Vector3.zero;
		this.spyHUD.transform.localScale = UnityEngine.Vector3.one;
		this.spyHUDRef = this.spyHUD.GetComponent<rSpyHUD>();
		// Init and ToggleSpyHUD read spyHUDRef, so the component lookup must come first.
		this.Init();
		Singleton<SNSLoader>.Instance.Hide();
		this.ToggleSpyHUD(uiState);
		this.AnimateSpyHudPosition(this.spyHUDRef.holder, 0.8f, 0f);
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_SPY();
	}

	private void AnimateSpyHudPosition(UnityEngine.GameObject spyHudPrefab, float speed = 0.8f, float delay = 0f)
	{
		base.StartCoroutine(this.DoItLater(spyHudPrefab));
	}

	public System.Collections.IEnumerator DoItLater(UnityEngine.GameObject spyHudPrefab)
	{
        // After a 0.05 s wait, the holder starts at five times its size with a z scale of 0 and
        // tweens back to one over 1 second. The id lets DOTween find or kill this tween by name.
        yield return new UnityEngine.WaitForSeconds(0.05f);
        spyHudPrefab.transform.localScale = new UnityEngine.Vector3(5f, 5f, 0f);
        DG.Tweening.Tweener t = spyHudPrefab.transform.DOScale(UnityEngine.Vector3.one, 1f);
        t.SetDelay(0f);
        t.SetId("HUD_POSITION_ANIM");
    }

	/// <summary>
	/// Hides the attack button when the panel is opened from chat, the alliance manager or the
	/// leaderboard, or when the raid list marks the spied user as already attacked. Each Open
	/// builds a new prefab, so the button starts in the prefab's state.
	/// </summary>
	private void ToggleSpyHUD(System.Type uiState)
	{
		if (uiState == Singleton<cChat>.Instance.GetType())
		{
			NGUITools.SetActive(this.spyHUDRef.attackBtn.gameObject, false);
		}
		else if (uiState == Singleton<cAllianceManager>.Instance.GetType())
		{
			NGUITools.SetActive(this.spyHUDRef.attackBtn.gameObject, false);
		}
		else if (uiState == Singleton<cLeaderboard>.Instance.GetType())
		{
			NGUITools.SetActive(this.spyHUDRef.attackBtn.gameObject, false);
		}
		// Raid background music plays unless the panel is opened from raids.
		if (uiState != Singleton<cRaids>.Instance.GetType())
		{
			Singleton<cAudioUtilities>.Instance.PlayBgmRaid();
		}
		// The raid key is the same SpyUserData entry that Init shows as the username.
		string key = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i31").ToString();
		if (Singleton<cRaids>.Instance.RaidsListDict != null && Singleton<cRaids>.Instance.RaidsListDict.ContainsKey(key) && Singleton<cRaids>.Instance.RaidsListDict[key].IsAttacked)
		{
			NGUITools.SetActive(this.spyHUDRef.attackBtn.gameObject, false);
		}
	}

	/// <summary>
	/// Unselects the iso object, destroys the panel and frees memory. The Unity null check skips
	/// Destroy when the panel is already gone.
	/// </summary>
	public void Close()
	{
		Singleton<cIsoUI>.Instance.ObjectUnselected();
		this.isOpen = false;
		if (this.spyHUDRef)
		{
			UnityEngine.Object.Destroy(this.spyHUDRef.gameObject);
		}
		this.spyHUDRef = null;
		GenericHelper.FreeMemory();
	}

	/// <summary>
	/// The battle label is localized before the exclamation mark is appended, so these two steps
	/// must keep their order.
	/// </summary>
	private void Init()
	{
		this.spyHUDRef.username.text = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i31").ToString();
		this.spyHUDRef.allianceName.text = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i452").ToString();
		this.spyHUDRef.honorPointsValue.text = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i3245").ToString();
		this.spyHUDRef.fightLost.text = Singleton<cLocale>.Instance.GetString("KEY_FIGHTS_LOST_COLON");
		this.spyHUDRef.fightLostvalue.text = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i12").ToString();
		this.spyHUDRef.fightWon.text = Singleton<cLocale>.Instance.GetString("KEY_FIGHTS_WON_COLON");
		this.spyHUDRef.fightWonValue.text = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i27").ToString();
		this.spyHUDRef.armySizeValue.text = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i15").ToString();
		this.spyHUDRef.levelValue.text = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i28").ToString();
		this.spyHUDRef.honourPointWin.text = "+" + GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i3283").ToString();
		this.spyHUDRef.honourPointLose.text = "-" + GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.SpyUserData, "i3284").ToString();
		this.SetVipBadge();
		this.SetLeaderHero();
		Singleton<cLocale>.Instance.SetLabelString("KEY_CHAMPIONS", this.spyHUDRef.chapmions);
		Singleton<cLocale>.Instance.SetLabelString("KEY_BATTLE", this.spyHUDRef.attack);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DOMINION", this.spyHUDRef.dominion);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMORY", this.spyHUDRef.inventory);
		this.spyHUDRef.attack.text += Singleton<cLocale>.Instance.GetString("KEY_EXCLAMATION_MARK");
		// When the alliance text equals this fixed value, the localized not-in-alliance text
		// replaces it.
		if (this.spyHUDRef.allianceName.text.Equals("5010"))
		{
			Singleton<cLocale>.Instance.SetLabelString("KEY_NOT_IN_ALLIANCE", this.spyHUDRef.allianceName);
		}
	}

	private void SetLeaderHero()
	{
		// mask and shader are cached before CreateHero runs, because it reads them.
		this.shader = this.spyHUDRef.shader;
		this.mask = this.spyHUDRef.mask;
		mHero leaderHero = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.GameData.EnemyHeroDictionary, "i2005");
		if (leaderHero != null)
		{
			NGUITools.SetActive(this.spyHUDRef.heroImage.transform.parent.gameObject, true);
			NGUITools.SetActive(this.spyHUDRef.noHeroImage.gameObject, false);
			this.CreateHero(this.spyHUDRef.heroImage);
		}
		else
		{
			NGUITools.SetActive(this.spyHUDRef.heroImage.transform.parent.gameObject, false);
			NGUITools.SetActive(this.spyHUDRef.noHeroImage.gameObject, true);
		}
	}

	/// <summary>
	/// Shows the badge only for a VIP level above 0. The label reads V plus the level, so level 3
	/// gives V3, and the sprite name is badge_ plus that level's setting from
	/// VipSettingsDictionary.
	/// </summary>
	private void SetVipBadge()
	{
		string prefix = "badge_";
		int vipLevel = GenericHelper.GetInt("i3290", Singleton<cData>.Instance.GameData.SpyUserData);
		if (vipLevel > 0)
		{
			NGUITools.SetActive(this.spyHUDRef.vipBadge, true);
			System.Collections.Generic.Dictionary<string, object> vipSettings = GenericHelper.GetDictionary(vipLevel.ToString(), Singleton<cData>.Instance.GameData.VipSettingsDictionary);
			this.spyHUDRef.vipLevelLbl.text = "V" + vipLevel;
			this.spyHUDRef.vipBadgeImage.spriteName = prefix + GenericHelper.GetString("i3259", vipSettings);
			this.spyHUDRef.vipBadgeImage.MakePixelPerfect();
			// The Gold badge moves the level label 3 units down.
			if (this.spyHUDRef.vipBadgeImage.spriteName.Equals(prefix + "Gold"))
			{
				this.spyHUDRef.vipLevelLbl.transform.localPosition = new UnityEngine.Vector3(0f, -3f, 0f);
			}
			// The scale is halved once per panel; a fresh prefab on each Open keeps it from
			// compounding.
			this.spyHUDRef.vipBadgeImage.transform.localScale *= 0.5f;
		}
		else
		{
			NGUITools.SetActive(this.spyHUDRef.vipBadge, false);
		}
	}

	public void ProfileClicked()
	{
		Singleton<cInventory>.Instance.Open();
	}

	public void DominionClicked()
	{
		Singleton<cDominion>.Instance.Open();
	}

	/// <summary>
	/// Pops the view, starts the fader with ReturnToBase as its callback and shows the loader. The
	/// panel is destroyed right away rather than after the fade.
	/// </summary>
	public void BackClicked()
	{
		Singleton<cViewStack>.Instance.PopView(this.spyHUD);
		Singleton<cHUD>.Instance.hudRefs.isoTransitionFader.GetComponent<AnimateAlpha>().FadeIn(0f, new DG.Tweening.TweenCallback(this.ReturnToBase));
		Singleton<SNSLoader>.Instance.Show(true);
		this.Close();
	}

	public void ReturnToBase()
	{
		Singleton<cIso>.Instance.BackToBaseFromSpying();
	}

	public void ChampionClicked()
	{
		Singleton<cViewChampionsDialog>.Instance.OpenChampionsDialog(Singleton<cData>.Instance.GameData.EnemyHeroDictionary);
	}

	/// <summary>
	/// When the panel was opened from the inbox and a battle can run, the news item is marked
	/// first. The battle then starts against the username shown in the panel, with this class's
	/// type passed as its origin.
	/// </summary>
	public void AttackClicked()
	{
		if (Singleton<cIso>.Instance.spyState == Singleton<cInbox>.Instance.GetType() && Singleton<cBattle>.Instance.CanPerformBattle())
		{
			Singleton<cInbox>.Instance.SetNewsItemOnAttack();
		}
		Singleton<cBattle>.Instance.PerformBattle(this.spyHUDRef.username.text, Singleton<cSpyHUD>.Instance.GetType());
	}

	/// <summary>
	/// Sets the leader hero's image for its evolution, masks it with the cached mask and shader,
	/// and shifts it by -0.37 times the image offsets. For example, offsets (20, -10) move it by
	/// (-7.4, +3.7). Returns null when there is no hero.
	/// </summary>
	private UnityEngine.Texture CreateHero(UITexture heroSprite)
	{
		mHero hero = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.GameData.EnemyHeroDictionary, "i2005");
		if (hero == null)
		{
			return null;
		}
		UnityEngine.Texture heroTexture = hero.GetImageNameAccToEvolution();
		heroSprite.mainTexture = heroTexture;
		float x = hero.GetImageOffsetsAccToEvolution().x;
		float y = hero.GetImageOffsetsAccToEvolution().y;
		GenericHelper.MaskTexture(heroSprite, this.mask, new UnityEngine.Vector2(x, y), this.shader);
		heroSprite.transform.localPosition = new UnityEngine.Vector3(heroSprite.transform.localPosition.x + x * -0.37f, heroSprite.transform.localPosition.y + y * -0.37f, heroSprite.transform.position.z);
		return heroTexture;
	}
}
