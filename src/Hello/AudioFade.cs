using System;
using UnityEngine;

namespace Hello
{
    /// <summary>
    /// Fades the AudioSource beside it to a volume over a time. The callback comes from Update when
    /// the fade ends, never from FadeTo itself, even for a zero time; a new fade replaces the old
    /// one and its callback.
    /// </summary>
    public class AudioFade : MonoBehaviour
    {
        private AudioSource source;
        private float startVolume;
        private float targetVolume;
        private float duration;
        private float elapsed;
        private Action<AudioSource> onDone;
        private bool fading;

        public void FadeTo(float target, float duration, Action<AudioSource> onDone)
        {
            source = GetComponent<AudioSource>();
            startVolume = source.volume;
            targetVolume = target;
            this.duration = duration;
            this.onDone = onDone;
            elapsed = 0f;
            fading = true;
        }

        void Update()
        {
            if (!fading)
            {
                return;
            }
            elapsed += Time.deltaTime;
            float progress = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            source.volume = Mathf.Lerp(startVolume, targetVolume, progress);
            if (progress >= 1f)
            {
                fading = false;
                if (onDone != null)
                {
                    onDone(source);
                }
            }
        }
    }
}
