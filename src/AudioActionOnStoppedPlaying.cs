using System;
using UnityEngine;

/// <summary>
/// Calls CallbackOnStoppedPlaying once when the AudioSource beside it stops after it was seen
/// playing, so a sound still waiting to start is not reported.
/// </summary>
public class AudioActionOnStoppedPlaying : MonoBehaviour
{
    public Action CallbackOnStoppedPlaying { get; set; }

    private AudioSource source;
    private bool wasPlaying;

    public void Init()
    {
        source = GetComponent<AudioSource>();
        wasPlaying = false;
    }

    void Awake()
    {
        Init();
    }

    void Update()
    {
        if (source.isPlaying)
        {
            wasPlaying = true;
        }
        else if (wasPlaying)
        {
            wasPlaying = false;
            if (CallbackOnStoppedPlaying != null)
            {
                CallbackOnStoppedPlaying();
            }
        }
    }
}
