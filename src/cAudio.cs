/*
 * Wraps MasterAudio for the rest of the game. Background music goes through a PlaylistController
 * looked up by name, and sound effects go through static MasterAudio calls keyed by sound group
 * and an optional variation name. The class keeps no state of its own, so each call stands alone
 * and callers need no particular call order.
 */
using System;
using DarkTonic.MasterAudio;

public class cAudio : Singleton<cAudio>
{
    public void PlayBgm(string playlistController, string playlist)
    {
        PlaylistController controller = PlaylistController.InstanceByName( "PlaylistController" );
        controller.ChangePlaylist( playlist, true );
    }

    public void StopBgm(string playlistController)
    {
        PlaylistController controller = PlaylistController.InstanceByName( playlistController );
        controller.StopPlaylist( false );
    }

    public void FadeBgmToVolume( string playlistController, float targetVolume, float duration, Action callback = null )
    {
        PlaylistController controller = PlaylistController.InstanceByName( playlistController );
        controller.FadeToVolume( targetVolume, duration, callback );
    }

    public void PlaySfx( string soundGroup, float startDelay = 0f, string variation = null, SoundGroupVariation.SoundFinishedEventHandler callback = null )
    {
        PlaySoundResult playSoundResult = MasterAudio.PlaySound( soundGroup, 1f, null, startDelay, variation, false, false );
        // The finished handler is attached only when a result came back and the play was
        // scheduled, because it hangs off the result's ActingVariation; otherwise the callback is
        // dropped and never runs.
        if ( callback != null && playSoundResult != null && playSoundResult.SoundScheduled )
        {
            playSoundResult.ActingVariation.SoundFinished += callback;
        }
    }

    public void StopSfx( string soundGroup )
    {
        // The unsubscribe call takes no group argument, so it runs across all groups, not just
        // soundGroup, before this group's sounds are stopped.
        MasterAudio.UnsubscribeFromAllVariations();
        MasterAudio.StopAllOfSound( soundGroup );
    }

    public void FadeSfxToVolume( string soundGroup, float targetVolume, float duration, Action callback = null )
    {
        MasterAudio.FadeSoundGroupToVolume( soundGroup, targetVolume, duration, callback );
    }

    public float GetSfxLength( string soundGroup, string variation )
    {
        return MasterAudio.GetVariationLength( soundGroup, variation );
    }
}
