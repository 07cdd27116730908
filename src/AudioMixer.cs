/*
 * Keeps the channels and buses in a ScriptableObject loaded from Resources and looks them up by
 * name; the constructor creates the master bus and lists it among the buses. After loading, Init
 * must run to re-link every channel and bus to its output bus, since those links are not
 * serialized.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioMixer : ScriptableObject
{
    private static AudioMixer _instance;
    public List<AudioChannel> channels;
    public List<AudioBus> audioBuses;
    public MasterAudioBus master;

    public AudioMixer()
    {
        channels = new List<AudioChannel>();
        audioBuses = new List<AudioBus>();
        master = new MasterAudioBus();
        audioBuses.Add(master);
    }

    public static AudioMixer Instance
    {
        get
        {
            // Loads the asset named AudioMixer once and caches it; the as-cast yields null when no
            // such asset exists.
            if (_instance == null)
            {
                _instance = Resources.Load("AudioMixer", typeof(AudioMixer)) as AudioMixer;
            }
            return _instance;
        }
    }

    public AudioHandler handler { get; set; }

    public void Init()
    {
        // Channels are wired first, then buses; each lookup throws if outputBusName names no bus.
        foreach (AudioChannel channel in channels)
        {
            channel.OutputBus = GetBus(channel.outputBusName);
        }
        foreach (AudioBus bus in audioBuses)
        {
            bus.Init(this);
        }
    }

    public void AddChannel(string name)
    {
        if (channels != null && master != null)
        {
            // New channels always start on the master bus and survive scene loads.
            channels.Add(new AudioChannel(this, name, master, true, 0));
        }
    }

    public void AddBus(string name)
    {
        if (audioBuses != null)
        {
            audioBuses.Add(new AudioBus(name, master, AudioBus.BusType.Regular));
        }
    }

    public AudioBus GetBus(string name)
    {
        if (audioBuses == null)
        {
            throw new NullReferenceException("audiobuses reference is null");
        }
        // FindIndex gives -1 for an unknown name, so indexing throws ArgumentOutOfRangeException;
        // the master is found as "Master" because it sits in this list.
        return audioBuses[audioBuses.FindIndex(x => x.Name == name)];
    }

    public AudioChannel GetChannel(string name)
    {
        if (channels == null)
        {
            throw new NullReferenceException("channels reference is null");
        }
        // Unlike GetBus, an unknown name returns null.
        int index = channels.FindIndex(x => x.Name == name);
        if (index < 0)
        {
            return null;
        }
        return channels[index];
    }

    public MasterAudioBus GetMaster()
    {
        if (master == null)
        {
            throw new NullReferenceException("master reference is null");
        }
        return master;
    }

    public void RemoveChannel(string name)
    {
        if (audioBuses != null)
        {
            channels.RemoveAll(x => x.Name == name);
        }
    }

    public void SetChannelVolume(string name, float volume)
    {
        // Throws like GetBus when the name is unknown.
        AudioChannel channel = channels[channels.FindIndex(x => x.Name == name)];
        channel.Volume = volume;
    }

    public void MuteChannel(string name, bool value)
    {
        AudioChannel channel = channels[channels.FindIndex(x => x.Name == name)];
        channel.Mute = value;
    }
}
