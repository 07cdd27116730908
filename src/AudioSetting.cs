using UnityEngine;

/// <summary>
/// A named sound: the channel it plays on and the clips one is picked from. The name is the key in
/// AudioDatabase.
/// </summary>
public class AudioSetting : ScriptableObject
{
    public AudioChannelDefinitions.AudioChannels channel;
    public AudioClip[] clips;

    /// <summary>
    /// Null when there are no clips.
    /// </summary>
    public AudioClip GetRandomClip()
    {
        if (clips == null || clips.Length == 0)
        {
            return null;
        }
        return clips[Random.Range(0, clips.Length)];
    }
}
