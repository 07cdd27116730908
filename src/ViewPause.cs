/*
 * Pause screen view: validation finds the resume and home buttons and two labels, and SetText
 * localizes the labels for single or multiplayer play.
 */
using UnityEngine;
using Hello.Validation;
using CalmefenSequences;
using tkd;

public class ViewPause : View
{
    public Button buttonResume;
    public Button buttonHome;

    public tk2dTextMesh TextPause { get; private set; }
    public tk2dTextMesh TextResume { get; private set; }

    protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
    {
        buttonResume = GetElement<Button>("*/ButtonResume");
        buttonHome = GetElement<Button>("*/ButtonHome");
        TextPause = GetElement<tk2dTextMesh>("*/AnchorUpperCenter/Text");
        TextResume = GetElement<tk2dTextMesh>("*/ButtonResume/Text");
    }

    public void SetText(bool isMultiplayer)
    {
        // Each label is null-checked, so a missing one is skipped; only the pause title differs
        // between multiplayer and single-player.
        if (TextPause != null)
        {
            if (isMultiplayer)
            {
                TextPause.text = Globalizer.GetLocalizedPhrase("viewpause.pause.mp");
            }
            else
            {
                TextPause.text = Globalizer.GetLocalizedPhrase("viewpause.pause");
            }
		}
        if (TextResume != null)
        {
            TextResume.text = Globalizer.GetLocalizedPhrase("viewpause.resume");
        }
    }    
}
