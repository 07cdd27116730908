/*
 * Subclass of the four-button variant; its validation repeats the same lookups itself without
 * calling the parent's, so the two must be changed together to stay alike.
 */
using CalmefenSequences;

public class ViewSelectTournament2 : ViewSelectTournament1
{
	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		base.buttonBack = GetElement<Button>("*/ButtonBack");
		base.buttonsSelect = new Button[4];
		for (int i = 0; i < buttonsSelect.Length; i++)
		{
			base.buttonsSelect[i] = GetElement<Button>("*/Button" + (i + 1));
		}
		winGame = ValidateCalmefenSequencePlayer("WinGame", false);
	}
}
