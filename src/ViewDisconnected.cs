/*
 * Connection error popup. Each SetState overload sets the message and OK-button label and returns
 * the view for chaining.
 */
using UnityEngine;
using Hello.Validation;

public class ViewDisconnected : View
{
    public Button buttonOK { get; private set; }
    tk2dTextMesh textMessage;

    public enum ConnectionState
    {
        ConnectionLost,
        ConnectingFailed,
        HandshakeFailed,
        StartFailed
    }

    protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
    {
        buttonOK = GetElement<Button>("*/ButtonOK");
        textMessage = GetElement<tk2dTextMesh>("*/AnchorUpperCenter/Text");
    }

    /// <summary>
    /// Maps three network failures onto ConnectionState; any other status leaves the texts
    /// unchanged.
    /// </summary>
    public ViewDisconnected SetState(tkd.net2.NetGameStatus state)
    {
        switch (state)
        {
            case tkd.net2.NetGameStatus.ConnectingFailed:
                return SetState(ConnectionState.ConnectingFailed);
            case tkd.net2.NetGameStatus.HandshakeFailed:
                return SetState(ConnectionState.HandshakeFailed);
            case tkd.net2.NetGameStatus.StartFailed:
                return SetState(ConnectionState.StartFailed);
        }
        return this;
    }

    public ViewDisconnected SetState(ConnectionState state)
    {
        switch (state)
        {
            // A lost connection shows a waiting message, and the button is labelled as quitting.
            case ConnectionState.ConnectionLost:
                textMessage.text = Globalizer.GetLocalizedPhrase("waitingforconnection");
                SetOkText("waitingforconnection.quit");
                break;

            case ConnectionState.ConnectingFailed:
            case ConnectionState.HandshakeFailed:
            case ConnectionState.StartFailed:
                textMessage.text = Globalizer.GetLocalizedPhrase("connection.failed");
                SetOkText("ok");
                break;
            // Reached only by a value outside the enum, which is shown by its raw name.
            default:
                textMessage.text = state.ToString();
                SetOkText("ok");
                break;
        }

        return this;
    }

    /// <summary>
    /// Labels the first text mesh under the OK button, and does nothing when there is none.
    /// </summary>
    void SetOkText(string stringId)
    {
        var texts = buttonOK.GetComponentsInChildren<tk2dTextMesh>();
        if (texts == null || texts.Length == 0)
            return;
        var text = texts[0];
        if (text == null)
            return;
        text.text = Globalizer.GetLocalizedPhrase(stringId);
    }

}
