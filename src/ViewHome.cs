/*
 * Drives the home screen: element references are looked up by path during validation, labels are
 * localized each time the view is enabled, and callers wire the navigation buttons, set the player
 * name and version, switch the story highlights and animate the skill belt. Button visibility
 * follows the callbacks given to SetNavigationButtons, so a missing action hides its button. The
 * three Highlight methods each set the StoryAssets container and all four bling and exclamation
 * sprites explicitly, and the skill belt animation is rewound whenever the view is disabled.
 */
using UnityEngine;

public class ViewHome : View
{
    Button buttonSolo;
    Button buttonMulti;
    Button buttonWWW;
    Button buttonSelectCharacter;
    Button ButtonSettings;

    /// <summary>
    /// Parent of the bling and exclamation sprites; its active flag gates the whole highlight set.
    /// </summary>
    public Transform TransformStoryAssets;

    tk2dTextMesh textSolo, textMulti, TextAbout;
    tk2dSlicedSprite BlingSoloButton, BlingMultiButton;
    tk2dSprite ExclamationSolo, ExclamationMulti;
    tk2dTextMesh textPlayerName;
    tk2dTextMesh textVersion;
    tk2dTextMesh textRankNumber;

    SkillBeltElement skillBelt;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        skillBelt = GetElement<SkillBeltElement>("*/SkillBeltRightNarrow");

        buttonSolo = GetElement<Button>("*/ButtonSolo");
        buttonMulti = GetElement<Button>("*/ButtonMulti");
        buttonWWW = GetElement<Button>("*/ButtonWWW");

        buttonSelectCharacter = GetElement<Button>("*/ButtonSelectCharacter");
        textVersion = GetElement<tk2dTextMesh>("*/TextVersion");
        textPlayerName = GetElement<tk2dTextMesh>("*/TextPlayerName");
        textRankNumber = GetElement<tk2dTextMesh>("*/TextRankNumber");
        
        TransformStoryAssets = GetElement<Transform>("*/StoryAssets");

        textSolo = GetElement<tk2dTextMesh>("*/ButtonSolo/TextMesh");
        textMulti = GetElement<tk2dTextMesh>("*/ButtonMulti/TextMesh");
        TextAbout = GetElement<tk2dTextMesh>("*/ButtonWWW/About Taekwondo");

        ButtonSettings = GetElement<Button>("*/ButtonOptions");

        BlingSoloButton = GetElement<tk2dSlicedSprite>("*/StoryAssets/SoloBling");
        BlingMultiButton = GetElement<tk2dSlicedSprite>("*/StoryAssets/MultiBling");
        ExclamationSolo = GetElement<tk2dSprite>("*/StoryAssets/SoloUtropstecken");
        ExclamationMulti = GetElement<tk2dSprite>("*/StoryAssets/MultiUtropstecken");
    }

    protected override void OnViewEnabled()
    {
        base.OnViewEnabled();

        // Each label is null-checked, so a label that was not found is skipped while the others
        // are still localized; re-fetching on every enable picks up the current language.
        if (textSolo != null)
        {
            textSolo.text = Globalizer.GetLocalizedPhrase("home.solo");
        }
        if (textMulti != null)
        {
            textMulti.text = Globalizer.GetLocalizedPhrase("home.multi");
        }
        if (TextAbout != null)
        {
            TextAbout.text = Globalizer.GetLocalizedPhrase("home.about");
        }
    }

    protected override void OnViewDisabled()
    {
        base.OnViewDisabled();
        // Rewinds the belt so a half-finished animation started by UpdateSkillBelt does not carry
        // over to the next visit.
        skillBelt.ResetAnimation();
    }


    public void SetPlayerName(string playerName)
    {
        textPlayerName.text = playerName;
    }

    /// <summary>
    /// Each callback both wires and shows its button; passing null hides it instead, e.g. a null
    /// onClickedWWW removes the WWW button from the screen.
    /// </summary>
    public void SetNavigationButtons(System.Action onClickedSolo, System.Action onClickedMulti, System.Action onClickedSelectCharacter, System.Action onClickedWWW, System.Action onClickedSettings)
    {
        SetButtonState(buttonSolo, onClickedSolo);
        SetButtonState(buttonMulti, onClickedMulti);
        SetButtonState(buttonSelectCharacter, onClickedSelectCharacter);
        SetButtonState(ButtonSettings, onClickedSettings);
        SetButtonState(buttonWWW, onClickedWWW);
    }
    private void SetButtonState(Button b, System.Action onClick)
    {
        // A hidden button keeps no handler; a shown one is activated and its handler replaced.
        if (onClick == null)
        {
            b.Click = null;
            b.gameObject.SetActive(false);
        }
        else
        {
            b.gameObject.SetActive(true);
            b.Click = onClick;

        }
    }



    public void DisableHomeButtons()
    {
    }

    public void HighlightNothing()
    {
        TransformStoryAssets.gameObject.SetActive(false);
        // The four highlight sprites are toggled only if all of them were found; the container
        // itself is switched regardless.
        if (BlingSoloButton != null && BlingMultiButton != null && ExclamationSolo != null && ExclamationMulti != null)
        {
            BlingSoloButton.gameObject.SetActive(false);
            ExclamationSolo.gameObject.SetActive(false);
            BlingMultiButton.gameObject.SetActive(false);
            ExclamationMulti.gameObject.SetActive(false);            
        }
    }
    /// <summary>
    /// Lights only the solo pair: container on, solo bling and exclamation on, multiplayer pair
    /// off.
    /// </summary>
    public void HighlightTutorial()
    {
        TransformStoryAssets.gameObject.SetActive(true);
        if (BlingSoloButton != null && BlingMultiButton != null && ExclamationSolo != null && ExclamationMulti != null)
        {
            BlingSoloButton.gameObject.SetActive(true);
            ExclamationSolo.gameObject.SetActive(true);
            BlingMultiButton.gameObject.SetActive(false);
            ExclamationMulti.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Mirror of HighlightTutorial, lighting the multiplayer pair instead of the solo pair.
    /// </summary>
    public void HighlightLobbyMode()
    {
        TransformStoryAssets.gameObject.SetActive(true);
        if (BlingSoloButton != null && BlingMultiButton != null && ExclamationSolo != null && ExclamationMulti != null)
        {
            BlingSoloButton.gameObject.SetActive(false);
            ExclamationSolo.gameObject.SetActive(false);
            BlingMultiButton.gameObject.SetActive(true);
            ExclamationMulti.gameObject.SetActive(true);
        }        
    }

    public void SetTextVersion(string versionString)
    {
        textVersion.text = versionString;
        // maxChars only grows: with maxChars 16 and a 20-character version it becomes 20 so the
        // text is not cut off, while a shorter string leaves it unchanged.
        if (textVersion.maxChars < textVersion.text.Length)
        {
            textVersion.maxChars = textVersion.text.Length;
        }
    }

    public void UpdateSkillBelt(int oldSkill, int newSkill, int maxBelt)
    {
        // Animates the belt from oldSkill to newSkill; callers can poll IsSkillBeltAnimating to
        // wait for it to finish.
        skillBelt.SetSkillAnimated(true, oldSkill, newSkill, maxBelt);
    }
    public bool IsSkillBeltAnimating()
    {
        return skillBelt.IsAnimating();
    }
}
