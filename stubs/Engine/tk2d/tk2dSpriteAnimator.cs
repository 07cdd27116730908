// Stands in for 2D Toolkit's tk2dSpriteAnimator: flip-book sprite animation. Nothing is drawn, so
// there is nothing to play.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public void Play()
    {
    }

    public void PlayFromFrame(string clipName, int frame)
    {
    }

    public void StopAndResetFrame()
    {
    }
}
