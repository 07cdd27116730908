/*
 * Runs the in-match HUD: validation collects the two player panels, skill belts, labels, buttons
 * and named sequence players, and Update turns raw touches into press and release events on six
 * HoverButtons. Each frame every touch is hit-tested against 2D colliders through this object's
 * camera and stamps the button it lands on; stamped buttons are pressed and unstamped ones
 * released. StartNewGame records the local player's side, from which the local/opponent accessors
 * and SetSkillLevel map player and opponent onto the left and right panels. BeginNewRound relabels
 * the round and rewinds the round announcement sequences.
 */
using System;
using Hello.Validation;
using UnityEngine;
using CalmefenSequences;

public class ViewHud : View
{
	/// <summary>
	/// The six touch controls; SetButtonsActive iterates all of these values and GetIndicatorGroup
	/// maps each to a group.
	/// </summary>
	public enum HoverButtonItem
	{
		ButtonRight,
		ButtonLeft,
		ButtonBlock,
		ButtonAttackLow,
		ButtonAttackHigh,
		ButtonFocus		
	}

	public enum Element
	{
		StatusBarPlayer0, StatusBarPlayer1
	}		

	public enum PlayerSide
	{
		LEFT,
		RIGHT
	}

	/// <summary>
	/// Polling order used by Update; it differs from the enum order but holds the same six buttons.
	/// </summary>
	private HoverButton[] buttons;
	public SkillBeltElement skillBeltLeft;
	public SkillBeltElement skillBeltRight;
	
	public tk2dTextMesh textTime { get; private set; }
	public tk2dTextMesh textRound { get; private set; }
    public tk2dTextMesh textRoundTitle { get; private set; }
	public tk2dTextMesh textDebug { get; private set; }

	public HoverButton buttonBlock   { get; private set; }
	public HoverButton buttonRight   { get; private set; }
	public HoverButton buttonLeft    { get; private set; }
	public HoverButton buttonAttackHigh { get; private set; }
	public HoverButton buttonAttackLow  { get; private set; }
	public HoverButton buttonFocus   { get; private set; }

	public Button buttonPause { get; private set; }
	public Button buttonWin { get; private set; }	
    public tk2dTextMesh textGoldenPoint { get; private set; }
	public CalmefenSequencePlayer animationCountDown {get; private set;}
	public CalmefenSequencePlayer animationFiveSecondsLeft {get; private set;}
	public CalmefenSequencePlayer animationChong {get; private set;}
	public CalmefenSequencePlayer animationHong {get; private set;}
	public CalmefenSequencePlayer animationSijak {get; private set;}
	public CalmefenSequencePlayer animationJunbi {get; private set;}
	public CalmefenSequencePlayer animationKooman {get; private set;}
    public CalmefenSequencePlayer animationGoldenPoint { get; private set; }
	private PlayerHud[] players { get; set; }

	private GameObject goConnectionUnstable { get; set;}

	public tk2dBaseSprite spriteRound1;
	
	public AudioSetting SoundJunbi, SoundSijak, SoundHong, SoundChong, SoundKooman;

	private tk2dTextMesh textConnectionUnstable;

    /// <summary>
    /// Stays LEFT until StartNewGame sets it; decides which players entry counts as local.
    /// </summary>
    PlayerSide localPlayerSide = PlayerSide.LEFT;
    
	/// <summary>
	/// Matches the five group numbers, 0 to 4, that GetIndicatorGroup can return.
	/// </summary>
	public const int IndicatorCount = 5;

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		// Exactly two panels, Player0 and Player1; index 0 is the left side and 1 the right, as
		// GetHudLocalPlayer assumes.
		players = new PlayerHud[2];
		for (var i = 0; i < players.Length; i++)
		{
			players[i] = GetElement<PlayerHud>("*/Player" + i);
		}
		
		skillBeltLeft = GetElement<SkillBeltElement>("*/SkillBeltLeftWide");
		skillBeltRight = GetElement<SkillBeltElement>("*/SkillBeltRightWide");
		textTime = GetElement<tk2dTextMesh>("*/Time");
		textDebug = GetElement<tk2dTextMesh>("*/TextDebug");
		textRound = GetElement<tk2dTextMesh>("*/Round");
		textRoundTitle = GetElement<tk2dTextMesh>("*/RoundTitle");
		spriteRound1 = GetElement<tk2dBaseSprite>("*/round1");
		
		tk2dTextMesh textCountDown = GetElement<tk2dTextMesh>("*/TextCountDown");
		// The countdown text is only hidden here and is not kept as a field.
		textCountDown.gameObject.SetActive(false);
        textGoldenPoint = GetElement<tk2dTextMesh>("*/TextGoldenPoint");
		

		animationFiveSecondsLeft = ValidateCalmefenSequencePlayer("FiveSecondsLeft");
        animationGoldenPoint = ValidateCalmefenSequencePlayer("GoldenPoint");

		buttonPause = GetElement<Button>("*/ButtonPause");
        buttonWin = GetElement<Button>("*/ButtonWin");
		goConnectionUnstable = GetElement<Transform>("*/ConnectionUnstable").gameObject;
		textConnectionUnstable = GetElement<tk2dTextMesh>("*/ConnectionUnstableTxt");

		// Each assignment also fills the matching public property, so the array and the properties
		// refer to the same objects.
		buttons = new HoverButton[]
		{
			buttonBlock   = GetElement<HoverButton>("*/ButtonBlock"),
			buttonRight   = GetElement<HoverButton>("*/ButtonRight"),
			buttonLeft    = GetElement<HoverButton>("*/ButtonLeft"),
			buttonAttackHigh = GetElement<HoverButton>("*/ButtonAttackHigh"),
			buttonAttackLow  = GetElement<HoverButton>("*/ButtonAttackLow"),
			buttonFocus   = GetElement<HoverButton>("*/ButtonFocus")
		};

		animationCountDown = ValidateCalmefenSequencePlayer("CountDown");
		animationChong = ValidateCalmefenSequencePlayer("Chong");
		animationHong = ValidateCalmefenSequencePlayer("Hong");
		animationSijak = ValidateCalmefenSequencePlayer("Sijak");
		animationJunbi = ValidateCalmefenSequencePlayer("Junbi");
		animationKooman = ValidateCalmefenSequencePlayer("Kooman");

        if (tk2dUIManager.Instance__NoCreate != null)
        {
            // Setting this to true prevents other buttons from being blocked
            // if user uses left and right button simultaneously
            tk2dUIManager.Instance__NoCreate.UseMultiTouch = true;   
        }

		for (var i = 0; i < buttons.Length; i++)
		{
			buttons[i].gameObject.SetActive(true);
		}

    }



    public void StartNewGame(bool isTutorial, PlayerSide localPlayerSide)
    {
        // Update ignores touches while inputEnabled is false.
        inputEnabled = true;
        
        foreach(PlayerHud hud in players)
        {
            hud.StartNewGame();
        }

        this.localPlayerSide = localPlayerSide;
        // The timer label is hidden during tutorials.
        textTime.gameObject.SetActive(!isTutorial);
    }

    public PlayerHud GetHudLocalPlayer()
    {
        // LEFT maps to players[0] and RIGHT to players[1]; GetHudOpponent returns the other entry.
        return players[localPlayerSide == PlayerSide.LEFT ? 0 : 1];
    }

    public PlayerHud GetHudOpponent()
    {
        return players[localPlayerSide == PlayerSide.LEFT ? 1 : 0];
    }

    public void SetSkillLevel(int player, int opponent)
    {
        // Both belts are set without animation, with old and new level equal and maxBelt 0; a
        // local player on the RIGHT gets the right belt and the opponent the left.
        if (localPlayerSide == PlayerSide.LEFT)
        {
            skillBeltLeft.SetSkillAnimated(false, player, player, maxBelt: 0);
            skillBeltRight.SetSkillAnimated(false, opponent, opponent, maxBelt: 0);
        }
        else
        {
            skillBeltRight.SetSkillAnimated(false, player, player, maxBelt: 0);
            skillBeltLeft.SetSkillAnimated(false, opponent, opponent, maxBelt: 0);
        }
    }

	protected override void Update()
	{
		base.Update();
        // With input disabled no touches are processed and held buttons keep their current state.
        if (!inputEnabled) return;

		foreach (Touch touch in Input.touches)
		{
			Raycast(touch.position);
		}

		// A button fires ChangeTouchState(true) once on the first frame a touch hits it, stays
		// down while a touch hits it every frame, and fires ChangeTouchState(false) on the first
		// frame with no hit, e.g. when a finger slides off.
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i].lastTouchFrame == Time.frameCount)
			{
				if (!buttons[i].IsTouchDown)
				{
					buttons[i].ChangeTouchState(true);
				}
			}
			else if (buttons[i].IsTouchDown)
			{
				buttons[i].ChangeTouchState(false);
			}
		}
	}

	private void Raycast(Vector3 pos)
	{
		// Uses the Camera on this same object both to convert the touch to world space and,
		// through its culling mask, to limit which layers can be hit.
		Vector2 p = GetComponent<Camera>().ScreenToWorldPoint(pos);

		// OverlapPoint yields a single collider, so where buttons overlap only one of them is
		// stamped.
		Collider2D hit = Physics2D.OverlapPoint(p, GetComponent<Camera>().cullingMask);
		
		if (hit != null)
		{
			HoverButton hb = hit.gameObject.GetComponent<HoverButton>();
			if (hb != null)
			{
				hb.lastTouchFrame = Time.frameCount;
			}
		}
	}

	protected override void OnViewEnabled()
	{
		base.OnViewEnabled();
		// Every enable re-shows all six buttons, undoing an earlier SetButtonsActive(false).
		SetButtonsActive(true);
    }
    
	public void SetButtonsActive(bool show)
	{
		foreach (HoverButtonItem hbi in Enum.GetValues(typeof(HoverButtonItem)))
		{
			GetButton(hbi).gameObject.SetActive(show);
		}
	}

	public HoverButton GetButton(HoverButtonItem item)
	{
		// Stays null for a value outside the six listed.
		HoverButton button = null;
		switch (item)
		{
			case HoverButtonItem.ButtonRight: button = buttonRight; break;
			case HoverButtonItem.ButtonLeft: button = buttonLeft; break;
			case HoverButtonItem.ButtonBlock: button = buttonBlock; break;
			case HoverButtonItem.ButtonAttackLow: button = buttonAttackLow; break;
			case HoverButtonItem.ButtonAttackHigh: button = buttonAttackHigh; break;
			case HoverButtonItem.ButtonFocus: button = buttonFocus; break;
		}
		
		return button;
	}
	
	public Transform GetElement(Element item)
	{
		// Only StatusBarPlayer1 is matched; StatusBarPlayer0 and any other value fall through to
		// the stamina bar of players[0].
		switch (item)
		{
		case Element.StatusBarPlayer1: return players[1].spriteStaminaBarCurrentAmount.transform;
		}
		
		return players[0].spriteStaminaBarCurrentAmount.transform;
	}
	
	public int GetIndicatorGroup(HoverButtonItem item)
	{
		// Both attacks share group 1, block is 2, focus 3, and both movement buttons share 4;
		// anything else is 0.
		switch (item)
        {
            case HoverButtonItem.ButtonAttackLow:
            case HoverButtonItem.ButtonAttackHigh:
                return 1;
            case HoverButtonItem.ButtonBlock:
                return 2;
            case HoverButtonItem.ButtonFocus:
                return 3;
            case HoverButtonItem.ButtonRight:
            case HoverButtonItem.ButtonLeft:
                return 4;
            default:
                return 0;
		}
	}
	
	public int GetIndicatorGroup(Element item)
	{
		// Both status bars, and any other value, give group 0.
		switch (item)
        {
            case Element.StatusBarPlayer0:
            case Element.StatusBarPlayer1:
                return 0;
            default:
                return 0;
		}
	}

	public void SetConnectionUnstable(bool visible, bool otherClientHasTheProblem)
	{
		if (visible)
		{
			goConnectionUnstable.SetActive(true);
			// The message tells whether the remote client or this one has the problem.
			if (otherClientHasTheProblem)
			{
				textConnectionUnstable.text = Globalizer.GetLocalizedPhrase("multiplayer.game.unstable.remote");
			}
			else
			{
				textConnectionUnstable.text = Globalizer.GetLocalizedPhrase("multiplayer.game.unstable.self");
			}
		}
		else 
		{
			// Hiding leaves the last message in place; it is replaced the next time the banner is
			// shown.
			goConnectionUnstable.SetActive(false);
		}
	}

    public void BeginNewRound(int round)
    {
        players[0].ResetAnimations();
        players[1].ResetAnimations();

        // round is zero-based: round 0 shows sprite round1 and the label 1.
        spriteRound1.SetSprite("round" + (round + 1));
        textRound.text = (round + 1).ToString();
        // The countdown and five-seconds-left sequences are not rewound here.
        StopAndRewind(animationHong, animationChong, animationSijak, animationJunbi, animationGoldenPoint, animationKooman);
    }

    void StopAndRewind(params CalmefenSequencePlayer[] anims)
    {
        foreach(CalmefenSequencePlayer anim in anims)
        {
            // Stop is called only on playing sequences, but every one is sampled back to its
            // start.
            if (anim.isPlaying)
                anim.Stop();
            anim.SampleStart();
        }
    }

}
