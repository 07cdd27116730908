/*
 * Shows a localized header and body over a board button; the first press plays the board-break
 * sequence, then calls the supplied callback.
 */
using UnityEngine;
using Hello.Validation;
using CalmefenSequences;

public class ViewBeltCeremony : View {

    private tk2dTextMesh textHeader;
    private tk2dTextMesh textBody;
    private Button buttonBoard;
    private CalmefenSequencePlayer boardBreakSequence;


    protected override void OnValidateGUIElement( ValidationResultHandler pResultHandler ) {
        buttonBoard = GetElement<Button>("*/ButtonBoard");
        boardBreakSequence = GetElement< CalmefenSequencePlayer >("*/# Sequences #/BoardBreak");
        textHeader = GetElement<tk2dTextMesh>("*/TextHeader");
        textBody = GetElement<tk2dTextMesh>("*/TextBody");
    }

    public void SetupLocalized( System.Action onBoardPressed, string title, string body ) {
        textHeader.text = Globalizer.GetLocalizedPhrase( title );
        textBody.text = Globalizer.GetLocalizedPhrase( body );

        buttonBoard.PressedElement = x => {
            boardBreakSequence.PlayFromStart();
            // The handler removes itself, so further presses do nothing until SetupLocalized runs
            // again.
            buttonBoard.PressedElement = null;
            onBoardPressed();
        };
    }
}
