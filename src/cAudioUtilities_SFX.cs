/*
 * Maps each named sound event in the game to a MasterAudio sound group, and for some events to a
 * named variation inside that group, by calling the cAudio singleton. Most methods play at once,
 * with no delay and no finished callback. The hero-slash and battle-skill methods choose a
 * variation by name, so one group holds several related clips. The intro-story method is the only
 * one here that delays playback and passes a callback through, which lets its caller act when the
 * clip ends. Stop and fade methods reuse the same group strings, so a group name must match
 * between its play and stop calls.
 */
using System;
using DarkTonic.MasterAudio;

public partial class cAudioUtilities : Singleton<cAudioUtilities>
{
    public void PlaySfxButtonPress()
    {
        // This is the default form used by most methods below: delay 0, no variation, so the group
        // picks for itself, and no finished callback.
        Singleton<cAudio>.Instance.PlaySfx( "ButtonPress", 0f, null, null );
    }

    public void PlaySfxCoins()
    {
        Singleton<cAudio>.Instance.PlaySfx( "Coins", 0f, null, null );
    }

    public void PlaySfxPotionDrink()
    {
        // PotionDrink has a matching StopSfxPotionDrink further down, which cuts every playing
        // instance of this group.
        Singleton<cAudio>.Instance.PlaySfx( "PotionDrink", 0f, null, null );
    }

    public void PlaySfxGiftSent()
    {
        Singleton<cAudio>.Instance.PlaySfx( "GiftSent", 0f, null, null );
    }

    public void PlaySfxAnnouncement()
    {
        Singleton<cAudio>.Instance.PlaySfx( "Announcement", 0f, null, null );
    }

    public void PlaySfxNotification()
    {
        Singleton<cAudio>.Instance.PlaySfx( "Notification", 0f, null, null );
    }

    public void PlaySfxBuySoldier()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BuySoldier", 0f, null, null );
    }

    public void PlaySfxUserLevelUp()
    {
        Singleton<cAudio>.Instance.PlaySfx( "UserLevelUp", 0f, null, null );
    }

    public void PlaySfxMailSent()
    {
        Singleton<cAudio>.Instance.PlaySfx( "MailSent", 0f, null, null );
    }

    public void PlaySfxDoQuest()
    {
        Singleton<cAudio>.Instance.PlaySfx( "DoQuest", 0f, null, null );
    }

    public void PlaySfxMissionMastered()
    {
        Singleton<cAudio>.Instance.PlaySfx( "MissionMastered", 0f, null, null );
    }

    public void PlaySfxFootsteps()
    {
        // Footsteps can be ended with StopSfxFootsteps; this method does not stop an earlier play,
        // so repeated calls can overlap.
        Singleton<cAudio>.Instance.PlaySfx( "Footsteps", 0f, null, null );
    }

    public void PlaySfxDailyBonus()
    {
        Singleton<cAudio>.Instance.PlaySfx( "DailyBonus", 0f, null, null );
    }

    public void PlaySfxVaultTransaction()
    {
        Singleton<cAudio>.Instance.PlaySfx( "VaultTransaction", 0f, null, null );
    }

    public void PlaySfxGoalComplete()
    {
        Singleton<cAudio>.Instance.PlaySfx( "GoalComplete", 0f, null, null );
    }

    public void PlaySfxOpenGift()
    {
        Singleton<cAudio>.Instance.PlaySfx( "OpenGift", 0f, null, null );
    }

    public void PlaySfxQuestAttempt()
    {
        Singleton<cAudio>.Instance.PlaySfx( "QuestAttempt", 0f, null, null );
    }

    public void PlaySfxQuestChestFall()
    {
        Singleton<cAudio>.Instance.PlaySfx( "QuestChestFall", 0f, null, null );
    }

    public void PlaySfxQuestChestDrop()
    {
        Singleton<cAudio>.Instance.PlaySfx( "QuestChestDrop", 0f, null, null );
    }

    public void PlaySfxQuestCoinBag()
    {
        Singleton<cAudio>.Instance.PlaySfx( "QuestCoinBag", 0f, null, null );
    }

    public void PlaySfxQuestGetHero()
    {
        Singleton<cAudio>.Instance.PlaySfx( "QuestGetHero", 0f, null, null );
    }

    public void PlaySfxHubCompletion()
    {
        Singleton<cAudio>.Instance.PlaySfx( "HubCompletion", 0f, null, null );
    }

    public void PlaySfxHubCompletionRewardGem()
    {
        // The group string is HubCompletionRewardGems, plural unlike the method name; MasterAudio
        // looks up the string.
        Singleton<cAudio>.Instance.PlaySfx( "HubCompletionRewardGems", 0f, null, null );
    }

    public void PlaySfxHubCompletionRewardItem()
    {
        Singleton<cAudio>.Instance.PlaySfx( "HubCompletionRewardItem", 0f, null, null );
    }

    public void PlaySfxFarming()
    {
        Singleton<cAudio>.Instance.PlaySfx( "Farming", 0f, null, null );
    }

    public void PlaySfxReviveFarm()
    {
        Singleton<cAudio>.Instance.PlaySfx( "ReviveFarm", 0f, null, null );
    }

    public void PlaySfxChampionSelection()
    {
        Singleton<cAudio>.Instance.PlaySfx( "ChampionSelection", 0f, null, null );
    }

    public void PlaySfxEnhanceStep1()
    {
        // The two enhance steps are separate groups, and nothing here links step 1 to step 2, so
        // the caller plays them in order itself.
        Singleton<cAudio>.Instance.PlaySfx( "EnhanceStep1", 0f, null, null );
    }

    public void PlaySfxEnhanceStep2()
    {
        Singleton<cAudio>.Instance.PlaySfx( "EnhanceStep2", 0f, null, null );
    }

    public void PlaySfxEnhancement()
    {
        Singleton<cAudio>.Instance.PlaySfx( "Enhancement", 0f, null, null );
    }

    public void PlaySfxCardSwoosh()
    {
        // Stopping CardSwoosh before playing it means a quick repeat restarts the sound rather
        // than stacking copies. StopSfx also runs its unsubscribe call, which is not limited to
        // this group.
        Singleton<cAudio>.Instance.StopSfx( "CardSwoosh" );
        Singleton<cAudio>.Instance.PlaySfx( "CardSwoosh", 0f, null, null );
    }

    public void PlaySfxEvolveStep1()
    {
        Singleton<cAudio>.Instance.PlaySfx( "EvolveStep1", 0f, null, null );
    }

    public void PlaySfxEvolveStep2()
    {
        Singleton<cAudio>.Instance.PlaySfx( "EvolveStep2", 0f, null, null );
    }

    public void PlaySfxEvolutionResult()
    {
        Singleton<cAudio>.Instance.PlaySfx( "EvolutionResult", 0f, null, null );
    }

    public void PlaySfxSummon()
    {
        Singleton<cAudio>.Instance.PlaySfx( "Summon", 0f, null, null );
    }

    public void PlaySfxSummonAmbience()
    {
        // SummonAmbience is the only group here with both a stop method and a fade method,
        // StopSfxSummonAmbience and FadeSfxSummonAmbienceToVolume.
        Singleton<cAudio>.Instance.PlaySfx( "SummonAmbience", 0f, null, null );
    }

    public void PlaySfxSummonChestOpen()
    {
        // The group string is SummonOpenChest; its word order differs from the method name.
        Singleton<cAudio>.Instance.PlaySfx( "SummonOpenChest", 0f, null, null );
    }

    public void PlaySfxSummonSlideIn()
    {
        Singleton<cAudio>.Instance.PlaySfx( "SummonSlideIn", 0f, null, null );
    }

    public void PlaySfxSummonCardAbsorb()
    {
        Singleton<cAudio>.Instance.PlaySfx( "SummonCardAbsorb", 0f, null, null );
    }

    public void PlaySfxSummonCardDetailOpen()
    {
        Singleton<cAudio>.Instance.PlaySfx( "SummonCardDetailOpen", 0f, null, null );
    }

    public void PlaySfxSummonChestClick()
    {
        Singleton<cAudio>.Instance.PlaySfx( "SummonChestClick", 0f, null, null );
    }

    public void PlaySfxBattleCardSwoosh()
    {
        // Unlike PlaySfxCardSwoosh, this group is not stopped before playing, so overlapping plays
        // are possible.
        Singleton<cAudio>.Instance.PlaySfx( "BattleCardSwoosh", 0f, null, null );
    }

    public void PlaySfxBattleLoss()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleLoss", 0f, null, null );
    }

    public void PlaySfxBattleWin()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleWin", 0f, null, null );
    }

    public void PlaySfxBattleArmySlash()
    {
        // The army slash and its echo are two separate groups, so a caller that wants both must
        // make two calls.
        Singleton<cAudio>.Instance.PlaySfx( "BattleArmySlash", 0f, null, null );
    }

    public void PlaySfxBattleArmySlashEcho()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleArmySlashEcho", 0f, null, null );
    }

    public void PlaySfxBattleDefend()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleDefend", 0f, null, null );
    }

    public void PlaySfxBattleDefendEcho()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleDefendEcho", 0f, null, null );
    }

    public void PlaySfxBattleArcaneSlash()
    {
        // All hero slashes share the BattleHeroSlashes group and differ only by variation name.
        // Stopping or fading that group therefore affects the slashes of every element at once.
        Singleton<cAudio>.Instance.PlaySfx( "BattleHeroSlashes", 0f, "HeroArcaneSlash", null );
    }

    public void PlaySfxBattleFireSlash()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleHeroSlashes", 0f, "HeroFireSlash", null );
    }

    public void PlaySfxBattleStrengthSlash()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleHeroSlashes", 0f, "HeroStrengthSlash", null );
    }

    public void PlaySfxBattleIceSlash()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleHeroSlashes", 0f, "HeroIceSlash", null );
    }

    public void PlaySfxBattleArcaneSlashEcho()
    {
        // The echo clips are variations in the same group as the main slashes. The army and defend
        // echoes, by contrast, have groups of their own.
        Singleton<cAudio>.Instance.PlaySfx( "BattleHeroSlashes", 0f, "HeroArcaneSlashEcho", null );
    }

    public void PlaySfxBattleFireSlashEcho()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleHeroSlashes", 0f, "HeroFireSlashEcho", null );
    }

    public void PlaySfxBattleStrengthSlashEcho()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleHeroSlashes", 0f, "HeroStrengthSlashEcho", null );
    }

    public void PlaySfxBattleIceSlashEcho()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleHeroSlashes", 0f, "HeroIceSlashEcho", null );
    }

    public void PlaySfxBattleSkillBladeFury()
    {
        // Battle skills are variations of the shared BattleSkill group, and each variation string
        // is the skill name with Battle in front of it.
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleBladeFury", null );
    }

    public void PlaySfxBattleSkillBuffProc()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleBuffProc", null );
    }

    public void PlaySfxBattleSkillProc()
    {
        // Skill proc is the exception: it uses its own BattleSkillProc group with a variation of
        // the same name, while BuffProc stays in BattleSkill.
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkillProc", 0f, "BattleSkillProc", null );
    }

    public void PlaySfxBattleSkillCripple()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleCripple", null );
    }

    public void PlaySfxBattleSkillFatalWind()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleFatalWind", null );
    }

    public void PlaySfxBattleSkillFireLust()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleFireLust", null );
    }

    public void PlaySfxBattleSkillFireStrike()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleFireStrike", null );
    }

    public void PlaySfxBattleSkillFrostBite()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleFrostBite", null );
    }

    public void PlaySfxBattleSkillHealingWave()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleHealingWave", null );
    }

    public void PlaySfxBattleSkillHellFire()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleHellFire", null );
    }

    public void PlaySfxBattleSkillHeroicStrike()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleHeroicStrike", null );
    }

    public void PlaySfxBattleSkillIceStorm()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleIceStorm", null );
    }

    public void PlaySfxBattleSkillLifeSteal()
    {
        Singleton<cAudio>.Instance.PlaySfx( "BattleSkill", 0f, "BattleLifeSteal", null );
    }

    public void PlaySfxBlob()
    {
        Singleton<cAudio>.Instance.PlaySfx( "Blob", 0f, null, null );
    }

    public void PlaySfxAllianceCreated()
    {
        Singleton<cAudio>.Instance.PlaySfx( "AllianceJoined", 0f, null, null );
    }

    public void PlaySfxAllianceJoined()
    {
        Singleton<cAudio>.Instance.PlaySfx( "AllianceJoined", 0f, null, null );
    }

    public void PlaySfxIntroStory( int screenIndex, SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
        // screenIndex picks the variation name from kAudio.VARIATION_INTRO_SCREENS, so it must be
        // a valid index there. For example, screenIndex 0 plays the first listed variation after
        // 0.5 seconds. The callback is attached only if cAudio.PlaySfx reports the sound as
        // scheduled.
        Singleton<cAudio>.Instance.PlaySfx( "IntroStory", 0.5f, kAudio.VARIATION_INTRO_SCREENS[ screenIndex ], callback );
    }

    public void PlaySfxTutorialAssistantIntro( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialWarIsComing( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialPlantCrop( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialCropPlanted( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialCollectCoins( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialSelectSoldier( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialSelectWeapon( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialSelectQuest( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialGoToAltar( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialAssignChampion( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialCloseAltar( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialAttack( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialScout( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialBattle( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorialBattleComplete( SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void PlaySfxTutorial( string variation, SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
    }

    public void StopSfxSummonAmbience()
    {
        // Stops every playing instance of SummonAmbience; the fade wrapper below acts on the same
        // group string.
        Singleton<cAudio>.Instance.StopSfx( "SummonAmbience" );
    }

    public void StopSfxFootsteps()
    {
        Singleton<cAudio>.Instance.StopSfx( "Footsteps" );
    }

    public void StopSfxPotionDrink()
    {
        Singleton<cAudio>.Instance.StopSfx( "PotionDrink" );
    }

    public void StopSfxIntroStory()
    {
        // Stops all IntroStory variations. The unsubscribe call inside StopSfx runs before the
        // stop, across all groups.
        Singleton<cAudio>.Instance.StopSfx( "IntroStory" );
    }

    public void StopSfxTutorial()
    {
    }

    public void FadeSfxSummonAmbienceToVolume( float targetVolume, float duration, Action callback = null )
    {
        // The callback is passed through to the group fade unchanged and may be null.
        Singleton<cAudio>.Instance.FadeSfxToVolume( "SummonAmbience", targetVolume, duration, callback );
    }
}
