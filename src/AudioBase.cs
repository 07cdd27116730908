/*
 * Holds the name, volume, mute flag and output bus shared by buses and channels; the bus reference
 * is not serialized, so its name is stored for lookup after loading.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioBase
{
    [SerializeField]
    protected string _name;
    [SerializeField]
    protected float _volume;
    [SerializeField]
    protected bool _mute;
    public string outputBusName;
    [NonSerialized]
    protected AudioBus _outputBus;

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public float Volume
    {
        get { return _volume; }
        set { _volume = Mathf.Clamp01(value); }
    }

    /// <summary>
    /// Multiplies up to the master, whose Volume ends the chain: 0.5 on a bus at 0.8 feeding master
    /// at 1 gives 0.4.
    /// </summary>
    public float OutputVolume
    {
        get
        {
            if (_outputBus.busType == AudioBus.BusType.Master)
            {
                return _volume * _outputBus.Volume;
            }
            return _volume * _outputBus.OutputVolume;
        }
    }

    public bool Mute
    {
        get { return _mute; }
        set { _mute = value; }
    }

    public virtual AudioBus OutputBus
    {
        get { return _outputBus; }
        set
        {
            _outputBus = value;
            outputBusName = value.Name;
        }
    }
}
