/*
 * Captures the reverb zone, reverb filter and chorus filter components found on a settings prefab,
 * adds matching components to an AudioSource's GameObject, and later removes them again by type.
 * With a null prefab the lists stay null; AudioChannel only builds it from non-null settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioEffect
{
    private GameObject settingsPrefab;
    private List<Component> settings;
    private HashSet<Type> types;

    public AudioEffect(GameObject settingsPrefab)
    {
        this.settingsPrefab = settingsPrefab;
        if (settingsPrefab != null)
        {
            settings = new List<Component>();
            types = new HashSet<Type>();
            AddToSettings<AudioReverbZone>();
            AddToSettings<AudioReverbFilter>();
            AddToSettings<AudioChorusFilter>();
        }
    }

    /// <summary>
    /// Needs a non-null settingsPrefab; only components present on it are recorded.
    /// </summary>
    public void AddToSettings<T>() where T : Component
    {
        T component = settingsPrefab.GetComponent<T>();
        if (component != null)
        {
            settings.Add(component);
            types.Add(component.GetType());
        }
    }

    public void ApplyTo(ref AudioSource source)
    {
        for (int i = 0; i < settings.Count; i++)
        {
            // Matches on the full runtime type name, so a subclass of these components is skipped.
            switch (settings[i].GetType().ToString())
            {
                case "UnityEngine.AudioReverbZone":
                    ComponentExtension.AddComponent<AudioReverbZone>(source.gameObject, (AudioReverbZone)settings[i]);
                    // SetupAudio adds AudioActionOnStoppedPlaying before calling ApplyTo, so this
                    // lookup finds it.
                    source.GetComponent<AudioActionOnStoppedPlaying>().Init();
                    break;
                case "UnityEngine.AudioReverbFilter":
                    ComponentExtension.AddComponent<AudioReverbFilter>(source.gameObject, (AudioReverbFilter)settings[i]);
                    source.GetComponent<AudioActionOnStoppedPlaying>().Init();
                    break;
                case "UnityEngine.AudioChorusFilter":
                    ComponentExtension.AddComponent<AudioChorusFilter>(source.gameObject, (AudioChorusFilter)settings[i]);
                    source.GetComponent<AudioActionOnStoppedPlaying>().Init();
                    break;
            }
        }
    }

    public void RemoveFrom(ref AudioSource source)
    {
        // Removes every component whose exact type was recorded; Object.Destroy is deferred until
        // the end of the current frame.
        Component[] components = source.GetComponents(typeof(Component));
        for (int i = 0; i < components.Length; i++)
        {
            if (types.Contains(components[i].GetType()))
            {
                UnityEngine.Object.Destroy(components[i]);
            }
        }
    }
}
