/*
 * Runs the end-of-match screen: game scores for two players, a win or lose sequence, a skill belt,
 * OK and home buttons, and three emoji dance buttons. Begin resets the screen: it hides each
 * button, samples both sequences at their start and resets the belt. The caller then sets the
 * scores and the mode, calls PlayAnimation with a completion callback and shows buttons through
 * the setters. End clears the three button handlers, and the captions are localized again each
 * time the view is enabled.
 */
using CalmefenSequences;
using System;
using tk2dRuntime.TileMap;
using UnityEngine;

public class ViewResult : View
{
    private Button buttonOK;

    private Button buttonOKDojang;

    private Button buttonHome;

    private tk2dTextMesh[] gameScore;

    private Button[] danceButtons;

    private Transform groupYouWin;

    private SkillBeltElement skillBelt;

    private CalmefenSequencePlayer resultLose;

    private CalmefenSequencePlayer resultWin;

    private tk2dTextMesh TextWin
    {
        get;
        set;
    }

    private tk2dTextMesh TextLose
    {
        get;
        set;
    }

    private tk2dTextMesh TextGameScore
    {
        get;
        set;
    }

    private tk2dTextMesh TextMatchHistory
    {
        get;
        set;
    }

    public bool canUpdateSkillBelt
    {
        get
        {
            // True only when the belt exists, is active in the hierarchy, the view accepts input
            // and no belt animation is running; if any of these fails, it is false.
            return this.skillBelt != null && this.skillBelt.gameObject.activeInHierarchy && this.inputEnabled && !this.skillBelt.IsAnimating();
        }
    }

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        this.buttonOK = base.GetElement<Button>("*/ButtonOK");
        this.buttonOKDojang = base.GetElement<Button>("*/ButtonOKDojang");
        this.buttonHome = base.GetElement<Button>("*/ButtonHome");
        this.groupYouWin = base.GetElement<Transform>("*/YouWin");
        this.resultLose = base.ValidateCalmefenSequencePlayer("ResultLose", false);
        this.resultWin = base.ValidateCalmefenSequencePlayer("ResultWin", false);
        // This order sets the index that SetupDanceButtons reports: 0 for tongue, 1 for laugh, 2
        // for smiley.
        this.danceButtons = new Button[]
        {
                base.GetElement<Button>("*/ButtonEmojiTongue"),
                base.GetElement<Button>("*/ButtonEmojiLaugh"),
                base.GetElement<Button>("*/ButtonEmojiSmiley")
        };
        this.gameScore = new tk2dTextMesh[2];
        for (int i = 0; i < 2; i++)
        {
            this.gameScore[i] = base.GetElement<tk2dTextMesh>("*/Player" + i + "/GameScore");
        }
        this.TextWin = base.GetElement<tk2dTextMesh>("*/YouWin/UpperBoard/Text/Win/TextWin");
        this.TextLose = base.GetElement<tk2dTextMesh>("*/YouWin/UpperBoard/Text/Lose/TextLose");
        this.TextGameScore = base.GetElement<tk2dTextMesh>("*/YouWin/ScoreBoard/TitleSpace/Text");
        this.skillBelt = base.GetElement<SkillBeltElement>("*/SkillBeltRightNarrow");
    }

    protected override void OnViewEnabled()
    {
        base.OnViewEnabled();
        // Each caption is null-checked, so a missing text element skips its caption instead of
        // throwing.
        if (this.TextWin != null)
        {
            this.TextWin.text = Globalizer.GetLocalizedPhrase("result.win");
        }
        if (this.TextLose != null)
        {
            this.TextLose.text = Globalizer.GetLocalizedPhrase("result.lose");
        }
        if (this.TextMatchHistory != null)
        {
            this.TextMatchHistory.text = Globalizer.GetLocalizedPhrase("result.matchhistory");
        }
    }

    public void UpdateSkillBelt(int pastSkill, int newSkill, int maxBelt)
    {
        skillBelt.SetSkillAnimated(true, pastSkill, newSkill, maxBelt);
    }

    /// <summary>
    /// woPlayerIndex must be 0 or 1, one of the two score slots; that player's score becomes "X"
    /// and the caption switches to the walkover phrase.
    /// </summary>
    public void SetWalkoverMode(int woPlayerIndex)
    {
        gameScore[woPlayerIndex].text = "X";
        if (TextGameScore != null)
        {
            TextGameScore.text = Globalizer.GetLocalizedPhrase("result.gamescore.walkover");
        }
    }

    public void SetNormalMode()
    {
        if (TextGameScore != null)
        {
            TextGameScore.text = Globalizer.GetLocalizedPhrase("result.gamescore");
        }
    }

    public void PlayAnimation(Action onAnimationComplete, bool wasWinner)
    {
        // The callback goes to whichever sequence plays, so it is handed on for both outcomes.
        if (wasWinner)
        {
            resultWin.PlayFromStart(onAnimationComplete);
        }
        else
        {
            resultLose.PlayFromStart(onAnimationComplete);
        }
    }

    public void End()
    {
        // Only the win sequence is sampled back to its start here; Begin samples both.
        resultWin.SampleStart();
        buttonHome.Click = null;
        buttonOK.Click = null;
        buttonOKDojang.Click = null;
    }

    public void Begin()
    {
        buttonHome.gameObject.SetActive(false);
        buttonOK.gameObject.SetActive(false);
        buttonOKDojang.gameObject.SetActive(false);
        groupYouWin.gameObject.SetActive(true);
        DisableDanceButtons();
        resultWin.SampleStart();
        resultLose.SampleStart();
        skillBelt.ResetAnimation();
    }

    public void SetupDanceButtons(Action<int> clickDance)
    {
        for (int i = 0; i < danceButtons.Length; i++)
        {
            Button b = danceButtons[i];
            b.gameObject.SetActive(true);
            // A for-loop variable is shared by every iteration, so without this copy each lambda
            // would see the final value, 3, instead of its own index.
            int index = i;
            b.Click = () => clickDance(index);
        }
    }

    public void SetOkButton(Action onClickedHomeInNetwork)
    {
        buttonOK.gameObject.SetActive(true);
        buttonOK.Click = onClickedHomeInNetwork;
    }

    public void SetOkDojanButton(Action onClickedOKInSinglePlayer)
    {
        buttonOKDojang.gameObject.SetActive(true);
        buttonOKDojang.Click = onClickedOKInSinglePlayer;
    }

    public void SetGameScore(string scorePlayer0, string scorePlayer1)
    {
        gameScore[0].text = scorePlayer0;
        gameScore[1].text = scorePlayer1;
    }


    public void DisableDanceButtons()
    {
        foreach (Button b in danceButtons)
        {
            b.gameObject.SetActive(false);
        }
    }

    public bool IsSkillBeltAnimating()
    {
        return skillBelt.IsAnimating();
    }
}
