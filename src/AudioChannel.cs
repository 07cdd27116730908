/*
 * Plays clips through a per-channel pool of AudioSource objects and keeps their volume, mute flag
 * and effects in line with the channel and its output bus. The pool gets three callbacks:
 * CreateAudio builds a new inactive source, SetupAudio prepares one and tracks it in
 * _audioSources, and ResetAudio clears one and stops tracking it. A component on each source hands
 * it back to the pool when playback stops. The pool and effects are not serialized, so playing
 * rebuilds them when missing.
 */
using System;
using System.Collections.Generic;
using Hello.Collections;
using UnityEngine;

[Serializable]
public class AudioChannel : AudioBase
{
    private PoolCollection<AudioSource> _audioSourcePool;
    private Pool _pool;
    private bool _dontDestroyOnload;
    private GameObject _poolParent;
    private AudioMixer _mixer;
    [NonSerialized]
    private AudioEffect _effects;
    /// <summary>
    /// Tracked sources, walked by fades and volume refreshes; null until SetupPools runs.
    /// </summary>
    private List<AudioSource> _audioSources;
    public GameObject AudioEffectSettings;

    public AudioChannel(AudioMixer mixer, string name, AudioBus output, bool dontDestroyOnload, int preCreateCount = 0)
    {
        _dontDestroyOnload = dontDestroyOnload;
        _mixer = mixer;
        _name = name;
        _volume = 1f;
        _mute = false;
        // Routing runs before SetupPools, so the refreshes the bus triggers find no sources yet.
        OutputBus = output;
        // Assigns only when the channel has its own settings, so effects taken from the bus are
        // otherwise kept.
        SetupAudioEffects();
        SetupPools(preCreateCount);
    }

    public new float Volume
    {
        get { return _volume; }
        set
        {
            if (_volume != value)
            {
                _volume = value;
                UpdateOutputVolume();
            }
        }
    }

    public new bool Mute
    {
        get { return _mute; }
        set
        {
            _mute = value;
            // Only sources the pool reports in use get the flag; SetupAudio sets it on the others.
            if (_audioSourcePool != null)
            {
                for (int i = 0; i < _audioSourcePool.InUse.Count; i++)
                {
                    _audioSourcePool.InUse[i].mute = _mute;
                }
            }
        }
    }

    public new AudioBus OutputBus
    {
        get { return _outputBus; }
        set
        {
            if (value != null)
            {
                if (_outputBus != null)
                {
                    _outputBus.RemoveChannel(this);
                    // Effects fall back to the channel's own settings before the new bus may
                    // replace them.
                    if (AudioEffectSettings != null)
                    {
                        _effects = new AudioEffect(AudioEffectSettings);
                    }
                    else
                    {
                        _effects = null;
                    }
                }
                // AddChannel refreshes this channel while _outputBus still points at the old bus,
                // so volumes are recomputed below once the new bus is stored.
                value.AddChannel(this);
                _outputBus = value;
                outputBusName = value.Name;
                if (_outputBus.AudioEffectSettings != null)
                {
                    _effects = new AudioEffect(_outputBus.AudioEffectSettings);
                }
                UpdateOutputVolume();
                UpdateRunningVolume();
            }
        }
    }

    /// <summary>
    /// Sets the volume on every tracked source, playing or not, and leaves mute alone.
    /// </summary>
    private void UpdateRunningVolume()
    {
        if (_audioSources != null)
        {
            for (int i = 0; i < _audioSources.Count; i++)
            {
                if (_audioSources[i] != null)
                {
                    _audioSources[i].volume = OutputVolume;
                }
            }
        }
    }

    private void SetupAudioEffects()
    {
        if (AudioEffectSettings != null)
        {
            _effects = new AudioEffect(AudioEffectSettings);
        }
    }

    private void SetupPools(int preCreateCount = 0)
    {
        _pool = new Pool();
        // CreateAudio builds its own GameObject, so no prefab is given.
        _pool.AddPrefab<AudioSource>(null, "AudioSource", SetupAudio, ResetAudio, CreateAudio, preCreateCount);
        _audioSourcePool = _pool.GetPoolCollection<AudioSource>("AudioSource");
        _audioSources = new List<AudioSource>();
    }

    /// <summary>
    /// Matches the source to the channel's output volume and mute, activates it and has it returned
    /// to this pool when it stops playing.
    /// </summary>
    private void SetupAudio(AudioSource source, PoolCollection<AudioSource> pool)
    {
        source.volume = OutputVolume;
        source.mute = Mute;
        source.name = "AudioSource[" + Name + "]";
        source.gameObject.SetActive(true);
        GameObjectExtensions.GetOrAddComponent<AudioActionOnStoppedPlaying>(source.gameObject).CallbackOnStoppedPlaying = () =>
        {
            pool.Return(source);
        };
        // AudioActionOnStoppedPlaying is added above before effects, because ApplyTo calls Init on
        // it.
        if (_effects != null)
        {
            _effects.ApplyTo(ref source);
        }
        _audioSources.Add(source);
    }

    /// <summary>
    /// Restores defaults, strips the effect component types and stops tracking the source, so later
    /// refreshes and fades skip it.
    /// </summary>
    private void ResetAudio(AudioSource source)
    {
        source.clip = null;
        source.mute = Mute;
        source.pitch = 1f;
        source.volume = Volume;
        source.loop = false;
        source.name = "AudioSource[" + Name + "] Free";
        if (_effects != null)
        {
            _effects.RemoveFrom(ref source);
        }
        if (_audioSources.Contains(source))
        {
            _audioSources.Remove(source);
        }
    }

    private AudioSource CreateAudio(AudioSource pPrefab)
    {
        AudioSource source = CreateAudioSourceGameObject();
        if (_dontDestroyOnload)
        {
            UnityEngine.Object.DontDestroyOnLoad(source);
        }
        return source;
    }

    private AudioSource CreateAudioSourceGameObject()
    {
        // Each channel makes one parent, kept across scene loads; new sources start inactive under
        // it until SetupAudio activates them.
        if (_poolParent == null)
        {
            _poolParent = new GameObject("AudioSourcePool");
            UnityEngine.Object.DontDestroyOnLoad(_poolParent);
        }
        GameObject sourceObject = new GameObject("AudioSource");
        sourceObject.SetActive(false);
        sourceObject.transform.parent = _poolParent.transform;
        return sourceObject.AddComponent<AudioSource>();
    }

    private AudioSource GetOrCreateAudioSource()
    {
        // _pool is private and not serialized, so a channel loaded from the mixer asset builds it
        // here.
        if (_pool == null)
        {
            SetupPools(0);
        }
        if (_effects == null)
        {
            SetupAudioEffects();
        }
        AudioSource source = _pool.GetOrCreate<AudioSource>("AudioSource");
        if (source != null)
        {
            return source;
        }
        throw new Exception("Unable to create or get an AudioSource.");
    }

    /// <summary>
    /// Sets clip and loop on a pooled source and starts it, after pDelay seconds when positive; the
    /// returned source goes back to the pool via the stop callback.
    /// </summary>
    public AudioSource Play(AudioClip pClip, float pDelay = 0f, bool pLoop = false)
    {
        Debug.LogFormat("clip: {0}, dealy: {1}, loop: {2}", pClip, pDelay, pLoop);
        AudioSource source = GetOrCreateAudioSource();
        source.clip = pClip;
        source.loop = pLoop;
        if (pDelay > 0f)
        {
            source.PlayDelayed(pDelay);
        }
        else
        {
            source.Play();
        }
        return source;
    }

    public AudioSource PlayOneShot(AudioClip pAudioClip)
    {
        AudioSource source = GetOrCreateAudioSource();
        source.PlayOneShot(pAudioClip);
        return source;
    }

    /// <summary>
    /// Scales the target by the channel's own volume, not the bus chain: target 0.5 on a channel at
    /// 0.8 fades each tracked source to 0.4.
    /// </summary>
    public void FadeVolume(float targetVolume, float duration)
    {
        if (_audioSources != null)
        {
            if (_audioSources.Count <= 0)
            {
                return;
            }
            foreach (AudioSource source in _audioSources)
            {
                if (source != null)
                {
                    GameObjectExtensions.GetOrAddComponent<Hello.AudioFade>(source.gameObject).FadeTo(targetVolume * _volume, duration, pSource => { });
                }
            }
        }
    }

    public void FadeOutAndReset(float duration)
    {
        if (_audioSources != null)
        {
            if (_audioSources.Count <= 0)
            {
                return;
            }
            foreach (AudioSource source in _audioSources)
            {
                if (source != null)
                {
                    // Fades to silence, then resets each source when its fade completes.
                    GameObjectExtensions.GetOrAddComponent<Hello.AudioFade>(source.gameObject).FadeTo(0f * _volume, duration, pSource =>
                    {
                        ResetAudio(pSource);
                    });
                }
            }
        }
    }

    public void ResetSource(AudioSource source)
    {
        ResetAudio(source);
    }

    public void UpdateOutputVolume()
    {
        if (_audioSources != null)
        {
            foreach (AudioSource source in _audioSources)
            {
                // Only playing sources are touched; SetupAudio gives new ones current values.
                if (source != null && source.isPlaying)
                {
                    source.volume = OutputVolume;
                    source.mute = Mute;
                }
            }
        }
    }
}
