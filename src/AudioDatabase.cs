/*
 * Maps audio setting names to AudioSetting assets for lookup at runtime. The shared instance loads
 * lazily from Resources. InGameInit must run before GetAudioSetting finds anything, because the
 * lookup is built there from the audioSettings array.
 */
using System.Collections.Generic;
using Hello.Validation;
using System;
using UnityEngine;

public class AudioDatabase : ValidatableScriptableObject
{
    private static AudioDatabase _instance;
    public static AudioDatabase Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = Resources.Load("AudioDatabase", typeof(AudioDatabase)) as AudioDatabase;
            }
            return _instance;
        }
    }
    
    public AudioSetting[] audioSettings;

    private Dictionary<string, AudioSetting> audioDictionary;
    
    public override void OnValidateObject (ValidationResultHandler pResultHandler)
    {
    }

    public void InGameInit()
    {
        // Each call makes a fresh dictionary, so calling this again rebuilds the map rather than
        // adding duplicates to it.
        audioDictionary = new Dictionary<string, AudioSetting>();
        AddArrayToDictionary(audioSettings);
    }
    
    public AudioSetting GetAudioSetting(string name)
    {
        // Returns null both before InGameInit and for unknown names.
        if(audioDictionary != null && audioDictionary.ContainsKey(name))
        {
            return audioDictionary[name];
        }
        return null;
    }
    
    private void AddArrayToDictionary(AudioSetting[] settings)
    {
        for(int i = 0; i < settings.Length; i++)
        {
            // Null slots are skipped, and a second setting with the same name throws, leaving the
            // map partly filled.
            if(settings[i] != null)
            {
                if(audioDictionary.ContainsKey(settings[i].name))
                {
                    throw new Exception(
                        string.Format("Multiple name usage in AudioDatabase: \"{0}\"", settings[i].name)
                    );
                }
                audioDictionary.Add(settings[i].name, settings[i]);
            }
        }
    }
}
