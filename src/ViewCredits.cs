/*
 * Credits screen with a back button and a credit animation sequence; each time it is enabled it
 * fills the body with the localized "credits" phrase when that text exists.
 */
using UnityEngine;
using Hello.Validation;
using CalmefenSequences;

public class ViewCredits : View
{
    public Button buttonBack;

    tk2dTextMesh textBody;

    public CalmefenSequencePlayer creditAnimation;

    protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
    {
		buttonBack = GetElement<Button>("*/ButtonBack");
        textBody = GetElement<tk2dTextMesh>("*/TextBody");

		creditAnimation = ValidateCalmefenSequencePlayer("CreditAnimation", false);
    }

    protected override void OnViewEnabled()
    {
        base.OnViewEnabled();
        if (textBody != null)
        {
			textBody.text = Globalizer.GetLocalizedPhrase("credits");
        }
    }
}
