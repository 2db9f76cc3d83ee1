// Stand-in for Master Audio (DarkTonic.MasterAudio.MasterAudio, PlaySoundResult): plays nothing, keeps what was
// asked (the sounds, group and playlist volumes, mute), and raises a sound's SoundFinished on the engine clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        // What was asked to play, in order: the sound group, and "/variation" when one was named.
        public static readonly List<string> SoundsPlayed = new List<string>();

        // The last volume each sound group was faded to.
        public static readonly Dictionary<string, float> GroupVolumes = new Dictionary<string, float>();

        public static bool MixerMuted { get; set; }

        public static SystemLanguage DynamicLanguage { get; set; }

        public static float PlaylistMasterVolume { get; set; } = 1f;

        public static PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f,
            string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
        {
            if (string.IsNullOrEmpty(sType)) return null;
            SoundsPlayed.Add(variationName == null ? sType : sType + "/" + variationName);
            SoundGroupVariation variation = new SoundGroupVariation(sType, variationName);
            AudioClock.Play(variation, delaySoundTime + GetVariationLength(sType, variationName));
            return new PlaySoundResult(variation);
        }

        // The stand-in's variations have no clip, so their length is 0: a sound is over once its delay has passed.
        public static float GetVariationLength(string sType, string variationName)
        {
            return 0f;
        }

        public static void StopAllOfSound(string sType)
        {
            AudioClock.Stop(sType);
        }

        public static void UnsubscribeFromAllVariations()
        {
            AudioClock.UnsubscribeAll();
        }

        public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, Action completionCallback = null)
        {
            GroupVolumes[sType] = newVolume;
            AudioClock.After(fadeTime, completionCallback);
        }

        public static void FadePlaylistToVolume(string playlistControllerName, float targetVolume, float fadeTime)
        {
            PlaylistController.InstanceByName(playlistControllerName).FadeToVolume(targetVolume, fadeTime);
        }
    }

    public class PlaySoundResult
    {
        private readonly SoundGroupVariation variation;

        internal PlaySoundResult(SoundGroupVariation variation)
        {
            this.variation = variation;
        }

        public bool SoundScheduled { get { return variation != null; } }

        public SoundGroupVariation ActingVariation { get { return variation; } }
    }

    // Keeps the sounds that are playing and the fades under way, and ends them as Time.time passes.
    internal class AudioClock : MonoBehaviour
    {
        private class Pending
        {
            public float at;
            public SoundGroupVariation variation;
            public Action callback;
        }

        private static readonly List<Pending> pending = new List<Pending>();
        private static AudioClock instance;

        internal static void Play(SoundGroupVariation variation, float length)
        {
            Add(new Pending { at = Time.time + length, variation = variation });
        }

        internal static void After(float seconds, Action callback)
        {
            if (callback != null) Add(new Pending { at = Time.time + seconds, callback = callback });
        }

        internal static void Stop(string sType)
        {
            pending.RemoveAll(p => p.variation != null && p.variation.SoundGroup == sType);
        }

        internal static void UnsubscribeAll()
        {
            foreach (Pending p in pending)
            {
                if (p.variation != null) p.variation.ClearSubscribers();
            }
        }

        private static void Add(Pending p)
        {
            if (instance == null)
            {
                // The clock went with the engine's world, so what that world was waiting for goes too.
                if (!ReferenceEquals(instance, null)) pending.Clear();
                GameObject go = new GameObject("[MasterAudio]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<AudioClock>();
            }
            pending.Add(p);
        }

        private void Update()
        {
            foreach (Pending p in pending.ToArray())
            {
                if (Time.time < p.at || !pending.Remove(p)) continue;
                try
                {
                    if (p.variation != null) p.variation.Finish();
                    if (p.callback != null) p.callback();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
