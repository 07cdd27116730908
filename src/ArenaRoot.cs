/*
 * Holds an arena scene's cameras and switches between the menu camera and the in-game pair.
 * Validation finds the cameras, the camera group's Animator and the colour effect by path. Awake
 * then records this object as the loaded arena and starts with the cameras and the animator off.
 * The intro animation turns the in-game cameras on, fires the animator trigger and raises
 * EventPlayIntroCamera, while Unload destroys whichever root registered last.
 */
using Hello;
using Hello.Validation;
using System;
using UnityEngine;

public class ArenaRoot : ValidatableGUIElement 
{
    /// <summary>
    /// Each Awake sets this, so a later arena root replaces an earlier one.
    /// </summary>
    public static ArenaRoot loadedArenaRoot;
    
    public Arena arena;

    private Animator cameraAnimation;

    private Camera cameraMain;
    private Camera cameraMenu;
    private Camera cameraFx;

    private AnimateAmplifyColors animateAmplifyColors;

    public static void Unload()
    {
        if(loadedArenaRoot != null)
        {
            Destroy(loadedArenaRoot.gameObject);
        }
    }

    public event Action EventPlayIntroCamera;

    protected override void Awake()
    {
        loadedArenaRoot = this;
        base.Awake();
        // These cameras are used here without null checks, so OnValidateComponent must already
        // have assigned them.
        cameraMain.gameObject.SetActive(false);
        cameraMenu.gameObject.SetActive(false);
        cameraFx.gameObject.SetActive(false);
        cameraAnimation.enabled = false;
    }

    protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
    {
        cameraMain = GetElement<Camera>("*/Camera_MAIN");
        cameraFx = GetElement<Camera>("*/Camera_FX");
        cameraMenu = GetElement<Camera>("*/MenuCamera");
        animateAmplifyColors = cameraMain.GetComponent<AnimateAmplifyColors>();
        cameraAnimation = GetElement<Animator>("*/Camera_GROUP");
        // Kept off so the intro cannot start before PlayCameraIntroAnimation enables it.
        if(cameraAnimation != null)
            cameraAnimation.enabled = false;
    }

    public void TriggerScreenEffect()
    {
        if(animateAmplifyColors != null)
        {
            animateAmplifyColors.InAndOut();
        }
        else
        {
            Debug.LogWarning("No animateAmplifyColors");
        }
    }

    public void RemoveScreenEffect()
    {
        if(animateAmplifyColors != null)
        {
            animateAmplifyColors.DisableEffect();
        }
    }

    public void DisableCameras()
    {
        // Only the main and FX cameras are switched off; the menu camera is left as it is.
        GetCameras().ForEach( cam => 
        {
            if(cam != null && cam.gameObject != null)
            {
                cam.gameObject.SetActive(false);
            }
        });
    }

    private Camera[] GetCameras()
    {
        return new Camera[]
        {
            cameraMain,
            cameraFx
        };
    }

    public void SetInGame(bool inGame)
    {
        cameraMain.gameObject.SetActive(inGame);
        cameraFx.gameObject.SetActive(inGame);
        cameraMenu.gameObject.SetActive(!inGame);
    }

    public void PlayCameraIntroAnimation()
    {
        this.SetInGame(true);
        cameraAnimation.enabled = true;
        cameraAnimation.SetTrigger("PlayIntro");
        if(EventPlayIntroCamera != null)
            EventPlayIntroCamera();
    }
}
