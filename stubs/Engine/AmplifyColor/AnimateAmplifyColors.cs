// Stands in for AnimateAmplifyColors, the camera script that animates the Amplify Color
// post-effect (a colour grading flash). Nothing is drawn here.
using UnityEngine;

public class AnimateAmplifyColors : MonoBehaviour
{
    public void InAndOut()
    {
    }

    public void DisableEffect()
    {
    }
}
