/*
 * Drives the screen shown before a match: player and opponent names with rank belts, a title, a
 * status line with an optional loading spinner, a back button and a VS animation.
 * OnValidateGUIElement caches each element by path and leaves the VS animation stopped and hidden.
 * Callers then fill the texts through the setters, and StartVSAnimation replaces the status line
 * with the animation. OnViewDisabled returns the VS animation and both belts to their start, so
 * the next showing begins fresh.
 */
using System;
using tk2dRuntime.TileMap;
using UnityEngine;

public class ViewPreGame : View
{
	private tk2dTextMesh titleText;

	private tk2dTextMesh statusMessageText;

	private tk2dTextMesh playerUsernameText;

	private tk2dTextMesh opponentUsernameText;

	private tk2dSpriteAnimator vsAnimated;

	private tk2dSpriteAnimator animatedLoadingSprite;

	private Transform playerRankBox;

	private Button buttonBack;

	private SkillBeltElement skillBeltLeft;

	private SkillBeltElement skillBeltRight;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		skillBeltLeft = GetElement<SkillBeltElement>("*/SkillBeltLeftNarrow");
		skillBeltRight = GetElement<SkillBeltElement>("*/SkillBeltRightNarrow");
		titleText = GetElement<tk2dTextMesh>("*/TitleText");
		animatedLoadingSprite = GetElement<tk2dSpriteAnimator>("*/AnimatedLoadingSprite");
		statusMessageText = GetElement<tk2dTextMesh>("*/StatusMessageText");
		vsAnimated = GetElement<tk2dSpriteAnimator>("*/VSAnimated");
		// Stopped and hidden here so the VS animation stays out of sight until StartVSAnimation is
		// called.
		vsAnimated.StopAndResetFrame();
		vsAnimated.gameObject.SetActive(false);
		opponentUsernameText = GetElement<tk2dTextMesh>("*/OpponentUsernameText");
		playerUsernameText = GetElement<tk2dTextMesh>("*/PlayerUsernameText");
		playerRankBox = GetElement<Transform>("*/PlayerRankBoxRed");
		buttonBack = GetElement<Button>("*/ButtonBack");
	}

	public void StartVSAnimation()
	{
		// An empty status hides both the status text and the loading sprite, leaving only the VS
		// animation visible.
		ShowStatus(string.Empty, false);
		vsAnimated.gameObject.SetActive(true);
		vsAnimated.Play();
	}

	public void SetOpponentTexts(string pUsername, int rankNumber = -1)
	{
		// A null or empty name hides the opponent belt, and SetTextfield below also hides the name
		// text, so an unknown opponent shows nothing on the right.
		if (string.IsNullOrEmpty(pUsername))
		{
			skillBeltRight.gameObject.SetActive(false);
		}
		else
		{
			skillBeltRight.gameObject.SetActive(true);
			// The same rank is passed as both the old and the new value, so the belt shows that
			// rank without a change; with the default, both values are -1.
			skillBeltRight.SetSkillAnimated(true, rankNumber, rankNumber, 0);
		}
		SetTextfield(opponentUsernameText, pUsername);
	}

	public void SetPlayerTexts(string pUsername, int rankNumber = -1)
	{
		skillBeltLeft.SetSkillAnimated(true, rankNumber, rankNumber, 0);
		SetTextfield(playerUsernameText, pUsername);
	}

	private void ShowLoadingSprite(bool pShow)
	{
		animatedLoadingSprite.gameObject.SetActive(pShow);
	}

	public void ShowStatus(string pStatus, bool loading)
	{
		ShowLoadingSprite(loading);
		SetTextfield(statusMessageText, pStatus);
	}

	public void SetTitle(string pTitle)
	{
		SetTextfield(titleText, pTitle);
	}

	private void SetTextfield(tk2dTextMesh textMesh, string text)
	{
		// Null or empty text deactivates the text object instead of showing a blank mesh; the text
		// is assigned either way.
		textMesh.gameObject.SetActive(!string.IsNullOrEmpty(text));
		textMesh.text = text;
	}

	public void SetButtonBack(Action onBackPressed)
	{
		// Passing null hides the back button as well as clearing its handler.
		buttonBack.gameObject.SetActive(onBackPressed != null);
		buttonBack.Click = onBackPressed;
	}

	protected override void OnViewDisabled()
	{
		base.OnViewDisabled();
		vsAnimated.StopAndResetFrame();
		vsAnimated.gameObject.SetActive(false);
		skillBeltLeft.ResetAnimation();
		skillBeltRight.ResetAnimation();
	}
}
