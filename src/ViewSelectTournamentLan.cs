/*
 * Holds the LAN match screen's elements: a stage select group with seven ArenaButtons, a
 * waiting-for-opponent group, two vs texts, a status text and a back button. Validation only looks
 * them up by path. The two group captions are localized on every enable, and any caption that was
 * not found is skipped.
 */
using Hello;
using UnityEngine;
using System.Runtime.CompilerServices;
using tk2dRuntime.TileMap;

public class ViewSelectTournamentLan : View
{
	public tk2dTextMesh textStatus
	{
		get;
		private set;
	}

	public tk2dTextMesh textVs
	{
		get;
		private set;
	}

	public tk2dTextMesh textVs2
	{
		get;
		private set;
	}

	public ArenaButton[] buttonsSelect
	{
		get;
		private set;
	}

	public Transform transformStageSelect
	{
		get;
		private set;
	}

	public Transform transformWaitingForOpponent
	{
		get;
		private set;
	}

	public Button buttonBack
	{
		get;
		private set;
	}

	public tk2dTextMesh TextSelectStage
	{
		get;
		private set;
	}

	public tk2dTextMesh TextWaitingForOpponent
	{
		get;
		private set;
	}

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonBack = GetElement<Button>("*/ButtonBack");
		transformStageSelect = GetElement<Transform>("*/SelectStage");
		transformWaitingForOpponent = GetElement<Transform>("*/WaitingForOponent");
		textVs = GetElement<tk2dTextMesh>("*/TextVs");
		textVs2 = GetElement<tk2dTextMesh>("*/TextVs2");
		textStatus = GetElement<tk2dTextMesh>("*/ViewName");
		buttonsSelect = new ArenaButton[7];
		for (int i = 0; i < buttonsSelect.Length; i++)
		{
			buttonsSelect[i] = GetElement<ArenaButton>("*/Button" + (i + 1));
		}
		TextSelectStage = GetElement<tk2dTextMesh>("*/SelectStage/ViewName");
		TextWaitingForOpponent = GetElement<tk2dTextMesh>("*/WaitingForOponent/TextMesh4");
	}

	/// <summary>
	/// Captions are set on every enable rather than once, so they follow the language current at
	/// that moment.
	/// </summary>
	protected override void OnViewEnabled()
	{
		base.OnViewEnabled();
		if (TextSelectStage != null)
		{
			TextSelectStage.text = Globalizer.GetLocalizedPhrase("select.stage");
		}
		if (TextWaitingForOpponent != null)
		{
			TextWaitingForOpponent.text = Globalizer.GetLocalizedPhrase("select.waiting");
		}
	}
}
