/*
 * Links buses into a tree: each bus keeps lists of the channels and buses routed into it and
 * pushes volume and mute changes down to them. A child joins a parent through its OutputBus
 * setter, while a Master bus never takes a parent. The lists and the parent link are not
 * serialized, so after loading Init re-resolves the parent by its stored name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AudioBus : AudioBase
{
    [SerializeField]
    public BusType busType;
    public GameObject AudioEffectSettings;
    [NonSerialized]
    private List<AudioChannel> channels;
    [NonSerialized]
    private List<AudioBus> ingoingBuses;

    public AudioBus()
    {
    }

    public AudioBus(string name, AudioBus output, BusType type = BusType.Regular)
    {
        Name = name;
        Volume = 1f;
        Mute = false;
        busType = type;
        channels = new List<AudioChannel>();
        ingoingBuses = new List<AudioBus>();
        OutputBus = output;
    }

    /// <summary>
    /// Unlike the base setter this does not clamp; an unchanged value triggers no refresh.
    /// </summary>
    public new float Volume
    {
        get { return _volume; }
        set
        {
            if (_volume != value)
            {
                _volume = value;
                if (channels != null)
                {
                    foreach (AudioChannel channel in channels)
                    {
                        channel.UpdateOutputVolume();
                    }
                }
                if (ingoingBuses != null)
                {
                    foreach (AudioBus bus in ingoingBuses)
                    {
                        bus.UpdateOutputVolume();
                    }
                }
            }
        }
    }

    public new bool Mute
    {
        get { return _mute; }
        // Pushes the flag to every channel and, recursively, every incoming bus before storing it.
        set
        {
            if (channels != null)
            {
                foreach (AudioChannel channel in channels)
                {
                    channel.Mute = value;
                }
            }
            if (ingoingBuses != null)
            {
                foreach (AudioBus bus in ingoingBuses)
                {
                    bus.Mute = value;
                }
            }
            _mute = value;
        }
    }

    public new AudioBus OutputBus
    {
        get { return _outputBus; }
        set
        {
            // Leaving the old parent first keeps a reassigned bus out of its old parent's list.
            if (_outputBus != null)
            {
                _outputBus.RemoveBus(this);
            }
            // For a non-master bus, AddBus on the new parent refreshes it, which can push the
            // parent's mute down onto this bus.
            if (busType != BusType.Master)
            {
                value.AddBus(this);
                _outputBus = value;
                outputBusName = value.Name;
            }
        }
    }

    /// <summary>
    /// Needed after loading because _outputBus is not serialized.
    /// </summary>
    public void Init(AudioMixer mixer)
    {
        if (busType == BusType.Master)
        {
            OutputBus = null;
        }
        else
        {
            OutputBus = mixer.GetBus(outputBusName);
        }
    }

    public void AddChannel(AudioChannel audioChannel)
    {
        // The parameterless constructor leaves the lists null, so they are created on first use.
        if (channels == null)
        {
            channels = new List<AudioChannel>();
        }
        if (channels != null)
        {
            channels.Add(audioChannel);
        }
        UpdateOutputVolume();
    }

    public void RemoveChannel(AudioChannel audioChannel)
    {
        if (channels != null && channels.Contains(audioChannel))
        {
            channels.Remove(audioChannel);
        }
    }

    public void AddBus(AudioBus bus)
    {
        if (ingoingBuses == null)
        {
            ingoingBuses = new List<AudioBus>();
        }
        if (ingoingBuses != null)
        {
            ingoingBuses.Add(bus);
        }
        UpdateOutputVolume();
    }

    public void RemoveBus(AudioBus bus)
    {
        if (ingoingBuses != null && ingoingBuses.Contains(bus))
        {
            ingoingBuses.Remove(bus);
        }
        UpdateOutputVolume();
    }

    /// <summary>
    /// Channels always take this bus's mute flag, but incoming buses are only set muted here, never
    /// unmuted, before each refreshes its own children.
    /// </summary>
    public void UpdateOutputVolume()
    {
        if (channels != null)
        {
            foreach (AudioChannel channel in channels)
            {
                channel.Mute = Mute;
                channel.UpdateOutputVolume();
            }
        }
        if (ingoingBuses != null)
        {
            foreach (AudioBus bus in ingoingBuses)
            {
                if (Mute)
                {
                    bus.Mute = Mute;
                }
                bus.UpdateOutputVolume();
            }
        }
    }

    /// <summary>
    /// Master is 0, so a bus whose busType was never set counts as Master.
    /// </summary>
    public enum BusType
    {
        Master = 0,
        Regular = 1,
    }
}
