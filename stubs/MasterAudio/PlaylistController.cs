// Stand-in for Master Audio's PlaylistController (DarkTonic.MasterAudio): plays no music, keeps the playlist
// asked for, whether it plays, and its volume; a fade calls back when its time has passed.
using System;
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
    public class PlaylistController
    {
        private static readonly Dictionary<string, PlaylistController> controllers = new Dictionary<string, PlaylistController>();

        public string PlaylistName { get; private set; }

        public bool IsPlaying { get; private set; }

        public float Volume { get; private set; } = 1f;

        // The scene's controller of that name; the stand-in makes it on first ask.
        public static PlaylistController InstanceByName(string playlistControllerName)
        {
            PlaylistController controller;
            if (!controllers.TryGetValue(playlistControllerName, out controller))
            {
                controller = new PlaylistController();
                controllers.Add(playlistControllerName, controller);
            }
            return controller;
        }

        public void ChangePlaylist(string playlistName, bool playFirstClip = true)
        {
            PlaylistName = playlistName;
            IsPlaying = playFirstClip;
        }

        public void StopPlaylist(bool onlyFadingClip = false)
        {
            IsPlaying = false;
        }

        public void FadeToVolume(float targetVolume, float fadeTime, Action callback = null)
        {
            Volume = targetVolume;
            AudioClock.After(fadeTime, callback);
        }
    }
}
