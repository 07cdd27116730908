// Stands in for UnityEngine.AudioClip: a blank placeholder clip; it only lasts a second.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public float length
        {
            get { return 1f; }
        }
    }
}
