// Stand-in for Plugin.SimpleAudioPlayer (Xam.Plugin.SimpleAudioPlayer): one player that loads a
// sound by file name and tells the phone when it plays ("sound") and when it is stopped
// ("sound stopped").
using PhoneDevice;

namespace Plugin.SimpleAudioPlayer
{
    /// <summary>
    /// Gives the one audio player of the app.
    /// </summary>
    public static class CrossSimpleAudioPlayer
    {
        static readonly ISimpleAudioPlayer current = new PhoneAudioPlayer();

        public static ISimpleAudioPlayer Current
        {
            get { return current; }
        }

        class PhoneAudioPlayer : ISimpleAudioPlayer
        {
            string loaded;
            bool playing;

            public bool Loop { get; set; }

            public bool Load(string fileName)
            {
                Stop();
                loaded = fileName;
                return !string.IsNullOrEmpty(fileName);
            }

            public void Play()
            {
                if (string.IsNullOrEmpty(loaded))
                {
                    return;
                }
                playing = true;
                Phone.Report("sound", loaded);
            }

            public void Stop()
            {
                if (playing)
                {
                    playing = false;
                    Phone.Report("sound stopped", loaded);
                }
            }
        }
    }

    /// <summary>
    /// Plays one loaded sound.
    /// </summary>
    public interface ISimpleAudioPlayer
    {
        /// <summary>
        /// Whether the sound repeats until stopped.
        /// </summary>
        bool Loop { get; set; }

        /// <summary>
        /// Loads a sound file of the app by name.
        /// </summary>
        bool Load(string fileName);

        void Play();

        void Stop();
    }
}
