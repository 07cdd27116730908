using CalmefenSequences;

public class ViewSelectTournament1 : ViewSelectTournamentBase
{
	public CalmefenSequencePlayer winGame;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		base.buttonBack = GetElement<Button>("*/ButtonBack");
		// Four buttons, named Button1 to Button4, plus the "WinGame" sequence.
		base.buttonsSelect = new Button[4];
		for (int i = 0; i < buttonsSelect.Length; i++)
		{
			base.buttonsSelect[i] = GetElement<Button>("*/Button" + (i + 1));
		}
		winGame = ValidateCalmefenSequencePlayer("WinGame", false);
	}
}
