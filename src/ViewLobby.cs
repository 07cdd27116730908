/*
 * Manages the lobby list of opponents: each opponent gets a clone of a hidden template button,
 * kept in a list that is sorted and laid out in two staggered columns inside a scrollable area.
 * UpdateFoundSessions is called repeatedly; each call advances a frame counter, drops network
 * entries whose existedFrame is behind it, re-sorts if anything was removed and sets the status
 * line. Opponents are tracked in a dictionary keyed by Guid, while layout works on the button
 * list.
 */
using System;
using System.Collections.Generic;
using Hello.Validation;
using UnityEngine;

public class ViewLobby : View
{
    /// <summary>
    /// Incremented on each UpdateFoundSessions call; entries with an older existedFrame count as
    /// gone.
    /// </summary>
    private int frame = 0;
    private TkdGameRunner runner;
    private tk2dTextMesh textStatus;
    /// <summary>
    /// Created on the first button creation and null until then.
    /// </summary>
    private List<OpponentButton> buttons = null;
    private Dictionary<Guid, Opponent> opponents = new Dictionary<Guid, Opponent>();

    public tk2dTextMesh textDebug;
    public tk2dTextMesh textVersion;
    public Button buttonBack { get; private set; }
    public Button buttonRefresh { get; private set; }
    public Button buttonWifiInfo { get; private set; }
    /// <summary>
    /// x is the horizontal shift of odd-indexed buttons and y the vertical step per button.
    /// </summary>
    public Vector2 offset = new Vector2(100, -200);

    private tk2dUIScrollableArea scrollableArea;

    private OpponentButton buttonOpponentTemplate;

    protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		buttonBack = GetElement<Button>("*/ButtonBack");
        buttonRefresh = GetElement<Button>("*/ButtonRefresh");
        buttonWifiInfo = GetElement<Button>("*/ButtonInfoWifi");

        buttonOpponentTemplate = GetElement<OpponentButton>("*/ButtonOpponent");
        scrollableArea = GetElement<tk2dUIScrollableArea>("*/ScrollableArea");

        textStatus = GetElement<tk2dTextMesh>("*/TextStatus");
        textDebug = GetElement<tk2dTextMesh>("*/TextDebug");
        textVersion = GetElement<tk2dTextMesh>("*/AnchorUpperCenter/TextVersion");

		// Up to 512 characters of debug text can be shown, and it starts empty.
		textDebug.maxChars = 512;
        textDebug.text = string.Empty;
    }

    void Start()
    {
        // Hides the template; clones are activated explicitly when created.
        buttonOpponentTemplate.gameObject.SetActive(false);
    }

    public void SetStatus(string status)
    {
        textStatus.text = status;
    }

    public void UpdateFoundSessions(TkdGameRunner runner)
    {
        this.runner = runner;
        frame++;
        bool somethingChanged = false;

        // Ids are collected first and removed afterwards because a Dictionary cannot be modified
        // while it is being enumerated.
        List<Guid> serversNotFound = new List<Guid>();
        foreach (KeyValuePair<Guid, Opponent> item in opponents)
        {
            if (item.Value.existedFrame < frame)
            {
                // Only network users are dropped; other stale entries stay.
                if (item.Value.button.isNetworkUser)
                {
                    serversNotFound.Add(item.Key);
                }
            }
        }

        foreach (Guid serverId in serversNotFound)
        {
            RemoveServerAndButtonById(serverId);
            somethingChanged = true;
        }

        if (somethingChanged)
        {
            this.SortButtons();
        }

        if (opponents.Count == 0)
        {
            // Only a local-area connection counts: with no opponents and only mobile data, the
            // no-wifi message is shown.
            bool hasReachability = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
            if (hasReachability)
            {
                this.SetStatus(Globalizer.GetLocalizedPhrase("lobby.title"));
            }
            else
            {
                this.SetStatus(Globalizer.GetLocalizedPhrase("lobby.nowifi"));
            }
        }
        else
        {
            this.SetStatus(Globalizer.GetLocalizedPhrase("lobby.title"));
        }
    }

    private Opponent CreateOpponentButton(object sessionInfo)
    {
        OpponentButton opponentButton = this.CreateOpponentButton();
        // Session-based buttons get the click handler; the test-user variant below sets a name
        // instead.
        opponentButton.ClickElement = this.OnClickedOpponent;
        Opponent opponent = new Opponent();
        opponent.button = opponentButton;
        return opponent;
    }

    private Opponent CreateOpponentButton(string userName)
    {
        OpponentButton opponentButton = this.CreateOpponentButton();
        opponentButton.SetOpponent(userName);
        Opponent opponent = new Opponent();
        opponent.testUser = userName;
        opponent.button = opponentButton;
        return opponent;
    }

    private void OnClickedOpponent(Button button)
    {
    }

    private OpponentButton CreateOpponentButton()
    {
        if (this.buttons == null)
        {
            this.buttons = new List<OpponentButton>();
        }

        // The clone goes under the template's parent, so it shares the coordinate space used by
        // the layout in SortButtons.
        OpponentButton button = GameObject.Instantiate(this.buttonOpponentTemplate);
        button.transform.parent = this.buttonOpponentTemplate.transform.parent;
        button.gameObject.SetActive(true);
        // Whole seconds since startup, truncated; buttons created within the same second tie on
        // this key and are then ordered by name.
        button.addedAtTime = (int)Time.realtimeSinceStartup;
        this.buttons.Add(button);
        this.SortButtons();
        return button;
    }

    private void RemoveServerAndButtonById(Guid serverId)
    {
    }

    private void SortButtons()
    {
        {
            // Drops entries whose component or GameObject has been destroyed, since Unity's null
            // comparison treats destroyed objects as null.
            buttons = buttons.FindAll(delegate(OpponentButton x)
            {
            if (x == null) return false;
            if (x.gameObject == null) return false;
            return true;
            });
        }

        buttons.Sort(SortOpponents);
        int i;
        for (i = 0; i < this.buttons.Count; i++)
        {
            // With offset (100, -200): button 0 sits at the template position, button 1 at +100,
            // -200 and button 2 at 0, -400.
            this.buttons[i].transform.localPosition = this.buttonOpponentTemplate.transform.localPosition + new Vector3(i % 2 == 0 ? 0 : this.offset.x, this.offset.y * i);
        }

        // Content length is |offset.y| times the button count, e.g. 3 buttons give 600.
        this.scrollableArea.ContentLength = Mathf.Abs(this.offset.y * i);
    }

    private static int SortOpponents(OpponentButton a, OpponentButton b)
    {
        // Ascending by ManualSortValue, then by creation second, then by CurrentName.
        int bySortValue = a.ManualSortValue - b.ManualSortValue;
        if (bySortValue != 0)
        {
            return bySortValue;
        }
        int order = a.addedAtTime - b.addedAtTime;
        if (order == 0)
        {
            order = a.CurrentName.CompareTo(b.CurrentName);
        }

        return order;
    }
}
