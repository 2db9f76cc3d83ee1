// Stand-in for Master Audio's SoundGroupVariation (DarkTonic.MasterAudio): one playing sound of a group,
// whose SoundFinished is raised when the sound is over.
namespace DarkTonic.MasterAudio
{
    public class SoundGroupVariation
    {
        public delegate void SoundFinishedEventHandler();

        public event SoundFinishedEventHandler SoundFinished;

        internal readonly string SoundGroup;
        internal readonly string VariationName;

        internal SoundGroupVariation(string soundGroup, string variationName)
        {
            SoundGroup = soundGroup;
            VariationName = variationName;
        }

        internal void Finish()
        {
            SoundFinishedEventHandler handler = SoundFinished;
            SoundFinished = null;
            if (handler != null) handler();
        }

        internal void ClearSubscribers()
        {
            SoundFinished = null;
        }
    }
}
