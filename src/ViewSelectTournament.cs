using UnityEngine;

public class ViewSelectTournament : ViewSelectTournamentBase
{
    public Transform transformStoryAssets;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        base.buttonBack = GetElement<Button>("*/ButtonBack");
        // Three stage buttons, named Button1 to Button3 in the scene.
        base.buttonsSelect = new Button[3];
        for (int i = 0; i < buttonsSelect.Length; i++)
        {
            base.buttonsSelect[i] = GetElement<Button>("*/Button" + (i + 1));
        }
        transformStoryAssets = GetElement<Transform>("*/Story Assets");
    }
}
