// Stands in for UnityEngine.AudioSource: the state of a playing sound; nothing is heard. A sound
// plays from Play (or after the PlayDelayed delay) for its clip's length in game time, or for ever
// when looping; isPlaying tells which.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private bool playing;
        private float endTime;

        public float volume { get; set; } = 1f;

        public bool mute { get; set; }

        public float pitch { get; set; } = 1f;

        public bool loop { get; set; }

        public AudioClip clip { get; set; }

        public bool isPlaying
        {
            get { return playing && (loop || Time.time < endTime); }
        }

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            playing = clip != null;
            endTime = Time.time + delay + (clip != null ? clip.length : 0f);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            playing = oneShot != null;
            endTime = Time.time + (oneShot != null ? oneShot.length : 0f);
        }
    }
}
