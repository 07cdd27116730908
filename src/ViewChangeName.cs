/*
 * Collects a player name by keyboard and reports it through a one-shot callback. OnScreenKeyboard
 * wraps Unity's touch-screen keyboard, while VirtualOnScreenKeyboard builds text from key presses
 * and must be polled each frame. ViewChangeName polls the active keyboard, mirrors its text into
 * the name label, and calls Finish on done, on cancel or on a submit-button click. Finish clears
 * the button, drops the keyboard and invokes the stored callback once. SetStatus swaps the submit
 * controls for a status message.
 */
using UnityEngine;
using System;
using Hello.Validation;

public class OnScreenKeyboard : IInputKeyboard
{
	TouchScreenKeyboard keyboard;

	public OnScreenKeyboard(string defaultText)
	{
		keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.NamePhonePad, false, false, false, false, defaultText);
		// Hides the native text field shown above the keyboard.
		TouchScreenKeyboard.hideInput = true;
	}

	public string text
	{
		get { return keyboard.text; }
	}

	public bool done
	{
		get { return keyboard.done; }
	}

	public bool wasCanceled
	{
		get { return keyboard.wasCanceled; }
	}

	public void Hide()
	{
		keyboard.active = false;
	}
}

public class VirtualOnScreenKeyboard : IInputKeyboard
{
	public VirtualOnScreenKeyboard()
	{
		text = string.Empty;
	}

	public string text
	{
		get;
		private set;
	}

	public bool done
	{
		get;
		private set;
	}

	public bool wasCanceled
	{
		get;
		private set;
	}

	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Backspace))
		{
			// A length of 1 or 0 both end as empty.
			if (text.Length > 1)
				text = text.Substring(0, text.Length - 1);
			else
				text = string.Empty;
		}
		else if (Input.inputString != string.Empty)
		{
			// Only letters are kept; a newline or carriage return marks done, and other characters
			// are dropped. A backspace in the same frame skips typed characters entirely.
			foreach (var c in Input.inputString)
			{
				if (char.IsLetter(c))
					text += c;
				else if (c == '\n' || c == '\r')
					done = true;
			}
		}
		else if (Input.GetKeyDown(KeyCode.Escape))
		{
			wasCanceled = true;
		}
		else if (Input.GetKeyDown(KeyCode.Return))
		{
			done = true;
		}
	}

	public void Hide()
	{

	}

}

public class ViewChangeName : View {

	private tk2dTextMesh textStatus;
	private Button ButtonSubmitName;
	private tk2dTextMesh textPlayerName;
	public const string defaultText = "Name";

	Action<string> onSubmit;
	IInputKeyboard keyboard;

	bool inputMode { get { return keyboard != null; } }

	Transform[] hiddenWhileStatusMessage = new Transform[0];

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler) {
		ButtonSubmitName = GetElement<Button>("*/ButtonSubmitName");
		textPlayerName = GetElement<tk2dTextMesh>("*/TextPlayerName");
		textStatus = GetElement<tk2dTextMesh>("*/TextStatus");

		hiddenWhileStatusMessage = new Transform[] 
		{
			GetElement<Transform>("*/ButtonSubmitName"),
			GetElement<Transform>("*/CreateUsername")
		};
		SetPlayerName(defaultText);
	}

	protected override void Update()
	{
		base.Update();

		// Only the virtual keyboard needs polling; the touch keyboard updates itself.
		if (keyboard != null && keyboard is VirtualOnScreenKeyboard) 
			(keyboard as VirtualOnScreenKeyboard).Update();

		if (inputMode)
		{
			textPlayerName.text = keyboard.text;
			// Cancel hides the keyboard and reports an empty name.
			if (keyboard.done && onSubmit != null)
				Finish(keyboard.text);
			else if (keyboard.wasCanceled)
			{
				HideKeyboard();
				if (onSubmit != null)
					Finish(string.Empty);
			}
		}

		// Shows the placeholder when empty, so a button click with nothing typed submits
		// defaultText.
		if (textPlayerName.text == string.Empty)
			textPlayerName.text = defaultText;
	}

	void ShowKeyboard()
	{
		keyboard = new OnScreenKeyboard(defaultText);
	}

	void HideKeyboard()
	{
		if (keyboard != null)
			keyboard.Hide();
		keyboard = null;
	}

	public void BeginInput(Action<string> onSubmit)
	{
		this.onSubmit = onSubmit;
		ButtonSubmitName.Click = () => { Finish(textPlayerName.text); };
		ShowKeyboard();
	}

	void Finish(string playerName)
	{
		ButtonSubmitName.Click = null;
		HideKeyboard();
		// The callback is detached before it runs, so it may call BeginInput again without that
		// being undone.
		var callback = onSubmit;
		onSubmit = null;
		callback(playerName);
	}

	public void SetPlayerName(string playerName)
	{
		textPlayerName.text = playerName;
	}

	public void SetStatus(string statusText)
	{
		// An empty or null status shows the submit controls and hides the status text; any other
		// text does the reverse.
		var hiddenMessage = string.IsNullOrEmpty(statusText);
		for (int i = 0; i < hiddenWhileStatusMessage.Length; ++i)
		{
			hiddenWhileStatusMessage[i].gameObject.SetActive(hiddenMessage);
		}

		textStatus.gameObject.SetActive(!string.IsNullOrEmpty(statusText));
		textStatus.text = statusText;
	}

	void SetButtonState(Button b, Action onClick)
	{
		// A null action both unhooks and hides the button.
		if (onClick == null)
		{
			b.Click = null;
			b.gameObject.SetActive(false);
		}
		else
		{
			b.gameObject.SetActive(true);
			b.Click = onClick;
		}
	}
}
