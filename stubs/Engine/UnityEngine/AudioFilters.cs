// Stands in for UnityEngine.AudioReverbZone, AudioReverbFilter and AudioChorusFilter: effect
// components with no settings here, since nothing is heard.
namespace UnityEngine
{
    public sealed class AudioReverbZone : Behaviour
    {
    }

    public sealed class AudioReverbFilter : Behaviour
    {
    }

    public sealed class AudioChorusFilter : Behaviour
    {
    }
}
