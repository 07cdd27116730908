// Stands in for the sequencer library's CalmefenSequencePlayer (CalmefenSequences): plays a timed
// sequence of tweens and events. Nothing is animated here: a sequence ends as soon as it starts and
// reports so, so what waits for it goes on.
using System;
using UnityEngine;

namespace CalmefenSequences
{
    public class CalmefenSequencePlayer : MonoBehaviour
    {
        public bool isPlaying
        {
            get { return false; }
        }

        public void PlayFromStart(Action onComplete = null)
        {
            if (onComplete != null)
            {
                onComplete();
            }
        }

        public void Stop()
        {
        }

        public void SampleStart()
        {
        }
    }
}
