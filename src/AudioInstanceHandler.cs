/*
 * Tracks the audio sources it has started so that a new track can fade in while every earlier one
 * fades out. Each play records a PlayingInstance keyed by its AudioSource and makes it current.
 * Fade-outs report back through ResetInstance, which returns the source to its channel and drops
 * the entry. The current instance lets CrossFade skip a request for the setting that is already
 * playing.
 */
using System.Collections.Generic;
using Hello;
using UnityEngine;

public class AudioInstanceHandler
{
    /// <summary>
    /// Also true while earlier sources are still fading out, since they stay tracked until their
    /// fade finishes.
    /// </summary>
    public bool AudioSourcePlaying { get { return runningInstances.Count > 0; } }

    private class PlayingInstance
    {
        public readonly string name;
        public readonly AudioSource source;
        public readonly AudioChannel channel;

        public PlayingInstance(string pName, AudioSource pSource, AudioChannel pChannel)
        {
            name = pName;
            source = pSource;
            channel = pChannel;
        }
    }
    
    private PlayingInstance instance;

    // Needed to reset source if audio instance is from a Channel or from a Mute
    private Dictionary<AudioSource, PlayingInstance> runningInstances = new Dictionary<AudioSource, PlayingInstance>();

    private PlayingInstance Instance {
        get { return instance; }
        set
        {
            // A source already in the map keeps its old entry, and the current instance doesn't
            // change either.
            if(!runningInstances.ContainsKey(value.source))
            {
                runningInstances.Add(value.source, value);
                instance = value;
            }
        }
    }

    public void Play( AudioChannel channel, AudioSetting setting, bool loop, float fadeDuration = 0, float delay = 0 )
    {
        this.CrossFade(channel, setting, loop, fadeDuration);
    }

    /// <summary>
    /// Entries leave runningInstances in ResetInstance, when each fade reaches zero. Nothing is
    /// current after a stop, so the setting that was playing can be asked for again at once.
    /// </summary>
    public void Stop( float fadeOutDuration = 0 )
    {       
        foreach( PlayingInstance runningInstance in runningInstances.Values )
        {
            FadeOutSource(runningInstance.channel, runningInstance.source, fadeOutDuration);
        }
        instance = null;
    }

    public void FadeOutSource(AudioChannel channel, AudioSource source, float duration = 0)
    {
        AudioFade audioFadeOut = source.gameObject.GetOrAddComponent<AudioFade>();
        // ResetInstance runs as the completion callback, so tracking ends only when this fade
        // finishes.
        audioFadeOut.FadeTo(0, duration, ResetInstance);
    }

    public void FadeInClip( AudioChannel channel, AudioSetting setting, bool loop, float duration = 0)
    {
        AudioSource newSource = channel.Play( setting.GetRandomClip(), 0, loop);
        
        // The volume the channel gave the new source becomes the fade target, e.g. 0.8 starts at 0
        // and rises to 0.8 over the duration.
        float targetVolume = newSource.volume;
        newSource.volume = 0;
        AudioFade audioFade = newSource.gameObject.GetOrAddComponent<AudioFade>();
        audioFade.FadeTo(targetVolume, duration, null);

        Instance = new PlayingInstance(setting.name, newSource, channel);
    }
    
    public void CrossFade( AudioChannel channel, AudioSetting fadeInAudioSetting, bool loop = false, float duration = 0)
    {
        // If the current source is still playing the same setting name, this returns early, so
        // repeat requests don't restart the track.
        if(instance != null 
            && fadeInAudioSetting.name == instance.name 
            && instance.source != null
            && instance.source.isPlaying)
        {
            return;
        }
        
        // Old sources fade out over the same duration the new one fades in.
        foreach(PlayingInstance runningInstance in runningInstances.Values)
        {
            FadeOutSource(runningInstance.channel, runningInstance.source, duration);
        }
        
        FadeInClip( channel, fadeInAudioSetting, loop, duration);
    }
    
    private void ResetInstance(AudioSource source)
    {
        // Clearing current only for its own source keeps a newer track current when an older one
        // finishes fading.
        if(instance != null && instance.source == source)
        {
            instance = null;
        }
        
        if(runningInstances.ContainsKey(source))
        {
            AudioChannel runningInstanceChannel = runningInstances[source].channel;
            if(runningInstanceChannel != null)
            {
                runningInstanceChannel.ResetSource(source);
            }
            runningInstances.Remove(source);
        }
    }
}
