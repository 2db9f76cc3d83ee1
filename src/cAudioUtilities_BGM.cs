/*
 * Gives game screens one call per background-music playlist. Each method sends a fixed playlist
 * name through the cAudio singleton to the controller named PlaylistController. The stop and fade
 * calls target that same controller, so they act on whichever playlist was started last.
 */
using System;

public partial class cAudioUtilities : Singleton<cAudioUtilities>
{
    public void PlayBgmAltar()
    {
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "Altar" );
    }

    public void PlayBgmBattle()
    {
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "Battle" );
    }

    public void PlayBgmIsomap()
    {
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "Isomap" );
    }

    public void PlayBgmLoading()
    {
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "Loading" );
    }

    public void PlayBgmQuest()
    {
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "Quest" );
    }

    public void PlayBgmRaid()
    {
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "Raid" );
    }

    public void PlayBgmLeaderboard()
    {
        // The playlist string is Leaderboards, plural unlike the method name; the string must
        // match the playlist configured on the controller.
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "Leaderboards" );
    }

    public void PlayBgmAlliances()
    {
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "Alliances" );
    }

    public void PlayBgmItemPack()
    {
        Singleton<cAudio>.Instance.PlayBgm( "PlaylistController", "ItemPacks" );
    }

    public void StopBgm()
    {
        Singleton<cAudio>.Instance.StopBgm( "PlaylistController" );
    }

    public void FadeBgmToVolumeIfEnabled( float targetVolume, float duration )
    {
        // When music is disabled in the saved game data, no fade starts at all and the volume
        // stays as it is; call FadeBgmToVolume directly to fade regardless of that setting.
        if ( Singleton<cData>.Instance.GameData.IsMusicEnable )
        {
            this.FadeBgmToVolume( targetVolume, duration, null );
        }
    }

    public void FadeBgmToVolume( float targetVolume, float duration, Action callback = null )
    {
        // Both fade paths end here, with the callback forwarded unchanged, so it may be null.
        Singleton<cAudio>.Instance.FadeBgmToVolume( "PlaylistController", targetVolume, duration, callback );
    }
}
