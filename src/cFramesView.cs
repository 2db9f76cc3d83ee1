/*
 * Drives the battle screen's ten hero frames, five for the attacking side and five for the
 * defending side, drawing on the battle data and the rFrames view references. Open must come
 * first, because every other method reads rFrames, and Close clears it again. AddMaskHeroInFrames
 * stores the mask and shader, then fills in portraits, names and locked or empty frame textures.
 * GrayScaleFrame later greys out the frame and masked portrait of the current step's attacking
 * slot, reusing the stored mask. FrameClicked opens a hero's details, and MoveFrames slides one
 * side's frames in or out.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Reached through the Singleton base, so callers share one instance rather than constructing their
/// own.
/// </summary>
public class cFramesView : Singleton<cFramesView>
{
    /// <summary>
    /// Values 1 to 10 identify clickable frames for FrameClicked; they are a separate numbering
    /// from the 0 to 4 AttackingSlot values used by the grey-scale lookups.
    /// </summary>
    public enum FrameID
    {
      AttackerLGuard=1,
      AttackerLHand=2,
      AttackerLeader=3,
      AttackerRHand=4,
      AttackerRGuard=5,
      DefenderLGuard=6,
      DefenderLHand=7,
      DefenderLeader=8,
      DefenderRHand=9,
      DefenderRGuard=10
    }

    /// <summary>
    /// Set by Open and cleared by Close; any method that reads it while it is null throws.
    /// </summary>
    public rFrames rFrames;
    /// <summary>
    /// Stored by AddMaskHeroInFrames and reused by ApplyMask, so GrayScaleFrame relies on that call
    /// having happened first.
    /// </summary>
    UITexture mask;
    UnityEngine.Shader shader;

    public cFramesView()
    {
    }

    #region methods
    /// <summary>
    /// Labels are localized immediately, so the passed rFrames must already have its title labels
    /// wired.
    /// </summary>
    public void Open(rFrames rFrames)
    {
        this.rFrames = rFrames;
        Localize();
    }


    public void ResetFramesPositions()
    {
    }

    /// <summary>
    /// Only drops the reference; textures, shaders and positions applied to the frames stay as they
    /// were.
    /// </summary>
    public void Close()
    {
        this.rFrames = null;
    }
    #endregion

    #region helpers
    /// <summary>
    /// Pairs the five slot keys with the attacker title labels first, then pairs the same five keys
    /// with the defender title labels.
    /// </summary>
    void Localize()
    {
        Singleton<cLocale>.Instance.SetLabelString("KEY_LGUARD", rFrames.attackerLGuardTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LHAND", rFrames.attackerLHandTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEADER", rFrames.attackerLeaderTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_RHAND", rFrames.attackerRHandTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_RGUARD", rFrames.attackerRGuardTitle);

        Singleton<cLocale>.Instance.SetLabelString("KEY_LGUARD", rFrames.defenderLGuardTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LHAND", rFrames.defenderLHandTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEADER", rFrames.defenderLeaderTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_RHAND", rFrames.defenderRHandTitle);
        Singleton<cLocale>.Instance.SetLabelString("KEY_RGUARD", rFrames.defenderRGuardTitle);
    }

    /// <summary>
    /// The mask and shader must be stored before the CreateHero calls below, because CreateHero
    /// reads both fields.
    /// </summary>
    public void AddMaskHeroInFrames(UITexture mask, UnityEngine.Shader shader)
    {
        this.mask = mask;
        this.shader = shader;
        // Each call fills the small masked sprite and the large battle image for one slot; empty
        // slots are skipped inside CreateHero.
        CreateHero(Singleton<cBattle>.Instance.battleData.AttackerPlayer.LeaderSlot.BattleHero, rFrames.attackerLeaderSprite, Singleton<cBattleView>.Instance.rBattle.attackerLeader);
        CreateHero(Singleton<cBattle>.Instance.battleData.AttackerPlayer.LGuardSlot.BattleHero, rFrames.attackerLGuardSprite, Singleton<cBattleView>.Instance.rBattle.attackerLGuard);
        CreateHero(Singleton<cBattle>.Instance.battleData.AttackerPlayer.LHandSlot.BattleHero, rFrames.attackerLHandSprite, Singleton<cBattleView>.Instance.rBattle.attackerLHand);
        CreateHero(Singleton<cBattle>.Instance.battleData.AttackerPlayer.RGuardSlot.BattleHero, rFrames.attackerRGuardSprite, Singleton<cBattleView>.Instance.rBattle.attackerRGuard);
        CreateHero(Singleton<cBattle>.Instance.battleData.AttackerPlayer.RHandSlot.BattleHero, rFrames.attackerRHandSprite, Singleton<cBattleView>.Instance.rBattle.attackerRHand);



        CreateHero(Singleton<cBattle>.Instance.battleData.DefenderPlayer.LeaderSlot.BattleHero, rFrames.defenderLeaderSprite, Singleton<cBattleView>.Instance.rBattle.defenderLeader);
        CreateHero(Singleton<cBattle>.Instance.battleData.DefenderPlayer.LGuardSlot.BattleHero, rFrames.defenderLGuardSprite, Singleton<cBattleView>.Instance.rBattle.defenderLGuard);
        CreateHero(Singleton<cBattle>.Instance.battleData.DefenderPlayer.LHandSlot.BattleHero, rFrames.defenderLHandSprite, Singleton<cBattleView>.Instance.rBattle.defenderLHand);
        CreateHero(Singleton<cBattle>.Instance.battleData.DefenderPlayer.RGuardSlot.BattleHero, rFrames.defenderRGuardSprite, Singleton<cBattleView>.Instance.rBattle.defenderRGuard);
        CreateHero(Singleton<cBattle>.Instance.battleData.DefenderPlayer.RHandSlot.BattleHero, rFrames.defenderRHandSprite, Singleton<cBattleView>.Instance.rBattle.defenderRHand);





        // Empty slots get a dash instead of a name, so every label is overwritten even when no
        // hero is present.
        AssignHeroNameToHeroLabel(rFrames.attackerLHandName, Singleton<cBattle>.Instance.battleData.AttackerPlayer.LHandSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.attackerLGuardName, Singleton<cBattle>.Instance.battleData.AttackerPlayer.LGuardSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.attackerLeaderName, Singleton<cBattle>.Instance.battleData.AttackerPlayer.LeaderSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.attackerRGuardName, Singleton<cBattle>.Instance.battleData.AttackerPlayer.RGuardSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.attackerRHandName, Singleton<cBattle>.Instance.battleData.AttackerPlayer.RHandSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.defenderLHandName, Singleton<cBattle>.Instance.battleData.DefenderPlayer.LHandSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.defenderLGuardName, Singleton<cBattle>.Instance.battleData.DefenderPlayer.LGuardSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.defenderLeaderName, Singleton<cBattle>.Instance.battleData.DefenderPlayer.LeaderSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.defenderRGuardName, Singleton<cBattle>.Instance.battleData.DefenderPlayer.RGuardSlot.BattleHero);
        AssignHeroNameToHeroLabel(rFrames.defenderRHandName, Singleton<cBattle>.Instance.battleData.DefenderPlayer.RHandSlot.BattleHero);


        // Runs last so that locked or empty textures are applied after the hero sprites have been
        // set up.
        SetFrameTextures();
    }


    /// <summary>
    /// Covers the guard and hand slots only; leader frames never get a locked or empty texture
    /// here.
    /// </summary>
    void SetFrameTextures()
    {
        // Both sides use the same unlock thresholds from the game data, but they are compared
        // against different player levels.
        SetFrameTextures(rFrames.attackerLGuard, Singleton<cData>.Instance.GameData.LeftGuardUnlockLevel, Singleton<cBattle>.Instance.battleData.AttackerPlayer.LGuardSlot.BattleHero, true);
        SetFrameTextures(rFrames.attackerLHand, Singleton<cData>.Instance.GameData.LeftHandUnlockLevel, Singleton<cBattle>.Instance.battleData.AttackerPlayer.LHandSlot.BattleHero, true);
        SetFrameTextures(rFrames.attackerRHand, Singleton<cData>.Instance.GameData.RightHandUnlockLevel, Singleton<cBattle>.Instance.battleData.AttackerPlayer.RHandSlot.BattleHero, true);
        SetFrameTextures(rFrames.attackerRGuard, Singleton<cData>.Instance.GameData.RightGuardUnlockLevel, Singleton<cBattle>.Instance.battleData.AttackerPlayer.RGuardSlot.BattleHero, true);

        SetFrameTextures(rFrames.defenderLGuard, Singleton<cData>.Instance.GameData.LeftGuardUnlockLevel, Singleton<cBattle>.Instance.battleData.DefenderPlayer.LGuardSlot.BattleHero, false);
        SetFrameTextures(rFrames.defenderLHand, Singleton<cData>.Instance.GameData.LeftHandUnlockLevel, Singleton<cBattle>.Instance.battleData.DefenderPlayer.LHandSlot.BattleHero, false);
        SetFrameTextures(rFrames.defenderRHand, Singleton<cData>.Instance.GameData.RightHandUnlockLevel, Singleton<cBattle>.Instance.battleData.DefenderPlayer.RHandSlot.BattleHero, false);
        SetFrameTextures(rFrames.defenderRGuard, Singleton<cData>.Instance.GameData.RightGuardUnlockLevel, Singleton<cBattle>.Instance.battleData.DefenderPlayer.RGuardSlot.BattleHero, false);
    }

    /// <summary>
    /// Leaves the frame untouched when the slot is unlocked and holds a hero.
    /// </summary>
    void SetFrameTextures(UITexture frame, int unlockLevel, mHero hero, bool isAttacker)
    {
        string textureName =string.Empty;

        // The attacker is compared using the local player's level, while the defender's level is
        // taken from the battle data.
        int playerLevel = isAttacker ? Singleton<cData>.Instance.PlayerData.Level : Singleton<cBattle>.Instance.battleData.DefenderPlayer.Level;

        // A slot stays locked only while the unlock level is strictly above the player's level.
        // For example, unlock 10 at level 9 is locked, and at level 10 it is empty unless a hero
        // holds it; a held slot keeps its frame.
        if (unlockLevel > playerLevel)
            textureName = "locked";
        else if (hero == null)
            textureName = "empty";
        else
            return;

        // Loads by the bare name from a Resources folder; a missing asset or a non-texture asset
        // yields null and clears the frame's texture.
        Texture texture = Resources.Load(textureName) as Texture;
        frame.mainTexture = texture;

    }

    /// <summary>
    /// Works on the current step's AttackingSlot for the chosen side, which must be in the range 0
    /// to 4; any other value leaves the lookups null.
    /// </summary>
    public void GrayScaleFrame(bool isAttacker)
    {
        UITexture frame = getFrameBySlotType(isAttacker);
        // The frame gets the grey-scale shader directly, while the portrait is greyed by
        // re-masking it through ApplyMask.
        frame.shader = Singleton<cBattleView>.Instance.rBattle.greyScaleShader;
        UITexture heroSprite = GrayScaleMaskedHero(isAttacker);
        mHero hero = Singleton<cBattleView>.Instance.getHeroDataBySlotType(Singleton<cBattleView>.Instance.CurrentStep.AttackingSlot, isAttacker);
        ApplyMask(hero, heroSprite);
    }

    /// <summary>
    /// Slot numbering is 0 left guard, 1 left hand, 2 leader, 3 right hand, 4 right guard, so slot
    /// 3 with isAttacker false returns the defender's right-hand sprite.
    /// </summary>
    UITexture GrayScaleMaskedHero(bool isAttacker)
    {
        UITexture frame=null;
        switch (Singleton<cBattleView>.Instance.CurrentStep.AttackingSlot)
        {
            case 2:
                frame = isAttacker ? rFrames.attackerLeaderSprite : rFrames.defenderLeaderSprite;
                break;
            case 1:
                frame = isAttacker ? rFrames.attackerLHandSprite : rFrames.defenderLHandSprite;
                break;
            case 0:
                frame = isAttacker ? rFrames.attackerLGuardSprite : rFrames.defenderLGuardSprite;
                break;
            case 4:
                frame = isAttacker ? rFrames.attackerRGuardSprite : rFrames.defenderRGuardSprite;
                break;
            case 3:
                frame = isAttacker ? rFrames.attackerRHandSprite : rFrames.defenderRHandSprite;
                break;
            default:
                break;
        }
        return frame;
    }

   /// <summary>
   /// Uses the same 0 to 4 slot mapping as GrayScaleMaskedHero, but returns the outer frame texture
   /// instead of the portrait sprite.
   /// </summary>
   UITexture  getFrameBySlotType(bool isAttacker)
    {
        UITexture tex = null;
        switch (Singleton<cBattleView>.Instance.CurrentStep.AttackingSlot)
        {
            case 2:
                tex= isAttacker ? rFrames.attackerLeader : rFrames.defenderLeader;
                break;
            case 1:
                tex = isAttacker ? rFrames.attackerLHand : rFrames.defenderLHand;
                break;
            case 0:
                tex= isAttacker ? rFrames.attackerLGuard : rFrames.defenderLGuard;
                break;
            case 4:
                tex=isAttacker ? rFrames.attackerRGuard : rFrames.defenderRGuard;
                break;
            case 3:
                tex=isAttacker ? rFrames.attackerRHand : rFrames.defenderRHand;
                break;
            default:
                break;
        }

        return tex;
    }


    void AssignHeroNameToHeroLabel(UILabel label, mHero hero)
    {
        if (hero != null)
            label.text = hero.GetHeroName();
        else
            label.text = "-";
    }


    /// <summary>
    /// A null hero returns early, so that slot's sprite and full image keep whatever texture they
    /// already had.
    /// </summary>
    void CreateHero(mHero hero, UITexture heroSprite, UITexture fullHeroImage)
    {
        if (hero == null)
            return;

        Texture text = hero.GetImageNameAccToEvolution();
        heroSprite.mainTexture = text;

        // The evolution offsets are used twice: to position the texture within the mask and to
        // shift the sprite itself.
        float xOffset = hero.GetImageOffsetsAccToEvolution().x;
        float yOffset = hero.GetImageOffsetsAccToEvolution().y;

       
        GenericHelper.MaskTexture(heroSprite, mask, new Vector2(xOffset, yOffset), shader);

        // The shift is added to the current local position, so running this again for the same
        // sprite moves it further. For example, offsets (50, -20) move the sprite by (-17, 6.8). Z
        // is copied from the world position.
        heroSprite.transform.localPosition = new Vector3(heroSprite.transform.localPosition.x + (xOffset * -0.34f), heroSprite.transform.localPosition.y + (yOffset * -0.34f), heroSprite.transform.position.z);


        fullHeroImage.mainTexture = text;
        // Only the full battle image gets its border recoloured; the small masked sprite does not.
        FixHeroBorders(fullHeroImage, hero);

    }
    void FixHeroBorders(UITexture heroSprite, mHero hero)
    {
        //change color border
        UISprite[] sprites = heroSprite.GetComponentsInChildren<UISprite>();
        // The grade is used as a one-based index, so grade 1 selects BASE_COLORS[0]. This needs at
        // least one UISprite child and a grade within the array's range.
        sprites[0].color = kAltarOfHeroes.BASE_COLORS[hero.Grade- 1];
    }

    void ApplyMask(mHero hero, UITexture heroSprite)
    {
        float xOffset = hero.GetImageOffsetsAccToEvolution().x;
        float yOffset = hero.GetImageOffsetsAccToEvolution().y;
        // Same offsets as CreateHero, but with the battle view's grey-scale mask shader in place
        // of the stored shader.
        GenericHelper.MaskTexture(heroSprite, mask, new Vector2(xOffset, yOffset),Singleton<cBattleView>.Instance.rBattle.grayScaleMask);
    }

    #endregion

    public void FrameClicked(FrameID frameID)
    {
        // Clicks are ignored in tutorial mode, during an attack, and after the battle has
        // completed.
        if(Singleton<cTutorialNew>.Instance.IsTutorialMode ())
            return;

        if (Singleton<cBattleView>.Instance.attackInProgress || Singleton<cBattleView>.Instance.battleCompleted)
            return;

        mHero hero = null;
        switch (frameID)
        {
            case FrameID.AttackerLGuard:
                hero = Singleton<cBattle>.Instance.battleData.AttackerPlayer.LGuardSlot.BattleHero;
                break;
            case FrameID.AttackerLHand:
                hero = Singleton<cBattle>.Instance.battleData.AttackerPlayer.LHandSlot.BattleHero;
                break;
            case FrameID.AttackerLeader:
                hero = Singleton<cBattle>.Instance.battleData.AttackerPlayer.LeaderSlot.BattleHero;
                break;
            case FrameID.AttackerRHand:
                hero = Singleton<cBattle>.Instance.battleData.AttackerPlayer.RHandSlot.BattleHero;
                break;
            case FrameID.AttackerRGuard:
                hero = Singleton<cBattle>.Instance.battleData.AttackerPlayer.RGuardSlot.BattleHero;
                break;
            case FrameID.DefenderLGuard:
                hero = Singleton<cBattle>.Instance.battleData.DefenderPlayer.LGuardSlot.BattleHero;
                break;
            case FrameID.DefenderLHand:
                hero = Singleton<cBattle>.Instance.battleData.DefenderPlayer.LHandSlot.BattleHero;
                break;
            case FrameID.DefenderLeader:
                hero = Singleton<cBattle>.Instance.battleData.DefenderPlayer.LeaderSlot.BattleHero;
                break;
            case FrameID.DefenderRHand:
                hero = Singleton<cBattle>.Instance.battleData.DefenderPlayer.RHandSlot.BattleHero;
                break;
            case FrameID.DefenderRGuard:
                hero = Singleton<cBattle>.Instance.battleData.DefenderPlayer.RGuardSlot.BattleHero;
                break;
            default:
                break;
        }

        // Clicking an empty slot does nothing; an occupied slot opens the detail view with zero
        // vectors for both position arguments.
        if (hero != null)
        {
            Singleton<cHeroDetailView>.Instance.Open(hero, Vector3.zero, Vector3.zero);
        }
    }

    public void MoveFrames(bool isAttacker,bool hide)
    {
        GameObject parent = isAttacker ? rFrames.attackerFramesParent : rFrames.defenderFramesParent;

        // The sign combines both flags: attacker show +300, attacker hide -300, defender show
        // -300, defender hide +300.
        int orientationMultiplier = hide ? -1: 1;
        orientationMultiplier = isAttacker ? orientationMultiplier * 1:orientationMultiplier *-1;
        // SetRelative makes the 300 units an offset from the current local X over one second, so
        // repeated hides without a matching show keep sliding the frames further.
        DG.Tweening.Tweener tween = parent.transform.DOLocalMoveX(300 * orientationMultiplier, 1.0f).SetRelative();
        DG.Tweening.DOTween.Sequence().Append(tween).Play();
    }

}
