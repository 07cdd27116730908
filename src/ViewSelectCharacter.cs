/*
 * Holds the character selection screen's elements and tuning values and exposes them: tint colors,
 * tint and move durations, an avatar offset, the current page, show and hide input sequences,
 * chain unlock and rattle sequences, eight character buttons, arrow and back buttons, a buy button
 * and the player name text. OnValidateGUIElement is the only logic, and it fills the read-only
 * properties by path.
 */
using CalmefenSequences;
using tk2dRuntime.TileMap;
using UnityEngine;

public class ViewSelectCharacter : View
{
	/// <summary>
	/// Color32 channels range from 0 to 255 and are converted to a Color on assignment.
	/// </summary>
	public Color SelectedTint = new Color32(byte.MaxValue, 236, 236, byte.MaxValue);

	public Color DeselectedTint;

	public float TintDuration = 1f;

	public float MoveDuration = 1f;

	public Vector3 AvatarOffset = new Vector3(0.7f, 0f, 0f);

	public int page;

	public Vector3 selectedOffset;

	public CalmefenSequencePlayer animShowInput;

	public CalmefenSequencePlayer animHideInput;

	public tk2dSpriteAnimator spriteAnimationCursor;

	public CalmefenSequencePlayer unlockChain
	{
		get;
		private set;
	}

	public CalmefenSequencePlayer rattleChain
	{
		get;
		private set;
	}

	public Button buttonBack
	{
		get;
		private set;
	}

	public Button[] buttons
	{
		get;
		private set;
	}

	public StoreButton buyButton
	{
		get;
		private set;
	}

	public CharacterChainAnimation[] characterChainAnimations
	{
		get;
		private set;
	}

	public Button buttonLeftArrow
	{
		get;
		private set;
	}

	public Button buttonRightArrow
	{
		get;
		private set;
	}

	public tk2dTextMesh textPlayerName
	{
		get;
		private set;
	}

	public Animator buttonsAnimator
	{
		get;
		private set;
	}

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		unlockChain = GetElement<CalmefenSequencePlayer>("*/UnlockChain");
		rattleChain = GetElement<CalmefenSequencePlayer>("*/RattleChain");
		buttonBack = GetElement<Button>("*/ButtonBack");
		buttonLeftArrow = GetElement<Button>("*/ButtonLeftArrow");
		buttonRightArrow = GetElement<Button>("*/ButtonRightArrow");
		textPlayerName = GetElement<tk2dTextMesh>("*/TextPlayerName");
		spriteAnimationCursor = GetElement<tk2dSpriteAnimator>("*/TypeMarker");
		animShowInput = ValidateCalmefenSequencePlayer("ShowInput", false);
		animHideInput = ValidateCalmefenSequencePlayer("HideInput", false);
		buttonsAnimator = GetElement<Animator>("*/Buttons");
		buttons = new Button[8];
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i] = GetElement<Button>("*/Button" + (i + 1));
		}
		buyButton = GetElement<StoreButton>("*/BuyButton");
	}
}
