using UnityEngine;

/// <summary>
/// Static front for AudioHandler. Every call does nothing until Setup runs, and again after
/// Dispose.
/// </summary>
public static class AudioInterface
{
    public static bool HasBeenInitialized { get; private set; }
    private static AudioHandler _audioHandler;
    
    /// <summary>
    /// The last handler passed to Setup replaces any earlier one.
    /// </summary>
    public static void Setup(AudioHandler handler)
    {
        _audioHandler = handler;
        HasBeenInitialized = true;
    }

    /// <summary>
    /// After this, HasBeenInitialized is false and every call is ignored until Setup runs again.
    /// </summary>
    public static void Dispose()
    {
        _audioHandler = null;
        HasBeenInitialized = false;
    }
    
    public static void PlaySound(AudioSetting setting)
    {
        if(_audioHandler != null && setting != null)
        {
            _audioHandler.PlaySound(setting);
        }
    }

    public static void PlaySound( string name )
    {
        if(_audioHandler != null)
        {
            _audioHandler.PlaySound(name);
        }
    }

    public static void PlaySound( string channel, string audioSettingName )
    {
        if(_audioHandler != null)
        {
            _audioHandler.PlaySound(channel, audioSettingName);
        }
    }
    
    public static void PlaySound( string channel, AudioSetting setting )
    {
        if(_audioHandler != null && setting != null)
        {
            _audioHandler.PlaySound(channel, setting);
        }
    }
    
    /// <summary>
    /// Plays a defined Audio within a specific channel.
    /// </summary>
    /// <param name="definition">
    /// First a definition string is expected. Any audio that the AudioHandler initializes with can be played
    /// using this channel interface.
    /// Further args are required for most audio types and determine the correct sound.
    /// Sound definitions can be found in AudioHandler.
    /// </param>
    public static void PlayDefinedSound(string channel, params object[] definition)
    {
        // The definition array is handed on as it is; AudioHandler needs a string as its first
        // element.
        if(_audioHandler != null)
        {
            _audioHandler.PlayDefinedSound(channel, definition);
        }
    }
    
    /// <summary>
    /// Establishes game specific settings for audio. Definitions can be found in AudioHandler.
    /// </summary>
    public static void GenericAction( params object[] args )
    {
        if(_audioHandler != null)
        {
            _audioHandler.GenericAction(args);
        }
    }

    public static void FadeOutChannel(string channel)
    {
        if(_audioHandler != null)
        {
            _audioHandler.FadeOutChannel(channel);
        }
    }

    public static void FadeChannel(string channel, float targetVolume, float duration)
    {
        if (_audioHandler != null)
        {
            _audioHandler.FadeChannel(channel, targetVolume, duration);
        }
    }
}
