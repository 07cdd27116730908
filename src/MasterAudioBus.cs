/*
 * Root bus named Master whose output volume is just its own volume.
 */
using System;

[Serializable]
public class MasterAudioBus : AudioBus
{
    /// <summary>
    /// busType keeps its default 0, which is Master.
    /// </summary>
    public MasterAudioBus()
    {
        _name = "Master";
    }

    public MasterAudioBus(float volume)
    {
        _name = "Master";
        Volume = volume;
        busType = BusType.Master;
    }

    public new string Name
    {
        get { return "Master"; }
    }

    public new float OutputVolume
    {
        get { return _volume; }
    }
}
