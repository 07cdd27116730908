using Hello;
using System;
using UnityEngine;
using tk2dRuntime.TileMap;

public class ViewSelectDojanOpponent : View
{
    public OpponentDefinition[] dojanOpponents;

    public Action<OpponentDefinition> ClickedOpponent;

    private Vector3[] localPositions;

    public Button buttonBack
    {
        get;
        private set;
    }

    public Button[] buttonOpponents
    {
        get;
        private set;
    }

    public tk2dTextMesh TextTutorial
    {
        get;
        private set;
    }

    public tk2dTextMesh TextMedium
    {
        get;
        private set;
    }

    public tk2dTextMesh TextHard
    {
        get;
        private set;
    }

    public tk2dTextMesh TextExtreme
    {
        get;
        private set;
    }

    public tk2dTextMesh[] TrainingText
    {
        get;
        private set;
    }

    public tk2dSprite ExclamationSprite
    {
        get;
        private set;
    }

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
		buttonBack = GetElement<Button>("*/ButtonBack");
		// The order of the matches decides which button each opponent is bound to, so adding or
		// reordering dojan opponents changes the mapping.
		dojanOpponents = OpponentDatabase.Instance.Opponents.FindAll((OpponentDefinition x) => x.isInDojan);
		buttonOpponents = new Button[dojanOpponents.Length];
		localPositions = new Vector3[dojanOpponents.Length];
		for (int i = 0; i < dojanOpponents.Length; i++)
		{
			Button element = GetElement<Button>("*/ButtonOpponent" + (i + 1));
			OpponentDefinition opponent = dojanOpponents[i];
			buttonOpponents[i] = element;
			// ClickedOpponent is read at click time, so it can be assigned after validation, and a
			// null action makes the click do nothing. Each delegate captures its own opponent
			// because the variable is declared inside the loop.
			buttonOpponents[i].Click = delegate
			{
				if (ClickedOpponent != null)
				{
					ClickedOpponent(opponent);
				}
			};
			// Stored so that buttons moved elsewhere can be put back exactly by
			// EnableDojanSelectOpponentButtons.
			localPositions[i] = element.transform.localPosition;
		}
		TrainingText = new tk2dTextMesh[3];
		for (int i = 0; i < TrainingText.Length; i++)
		{
			// i + 2 targets buttons 2, 3 and 4; button 1 gets no training caption.
			TrainingText[i] = GetElement<tk2dTextMesh>(string.Format("*/ButtonOpponent{0}/AnimatedSprite1/trainingText", i + 2));
		}
		TextTutorial = GetElement<tk2dTextMesh>("*/ButtonOpponent1/AnimatedSprite1/TextMesh2");
		TextMedium = GetElement<tk2dTextMesh>("*/ButtonOpponent2/AnimatedSprite1/TextMesh2");
		TextHard = GetElement<tk2dTextMesh>("*/ButtonOpponent3/AnimatedSprite1/TextMesh2");
		TextExtreme = GetElement<tk2dTextMesh>("*/ButtonOpponent4/AnimatedSprite1/TextMesh2");
		ExclamationSprite = GetElement<tk2dSprite>("*/Utropstecken");
    }

    public void EnableDojanSelectOpponentButtons()
    {
        for (int i = 0; i < this.localPositions.Length; i++)
        {
            // Looks each button up again by path; the count comes from localPositions, one entry
            // per dojan opponent.
            Button e = this.GetElement<Button>("*/ButtonOpponent" + (i + 1));
            e.transform.localPosition = this.localPositions[i];
            e.gameObject.SetActive(true);
        }
    }

    protected override void OnViewEnabled()
    {
        base.OnViewEnabled();
        if (this.TextTutorial != null)
        {
            this.TextTutorial.text = Globalizer.GetLocalizedPhrase("select.dojan.tutorial");
        }
        if (this.TextMedium != null)
        {
            this.TextMedium.text = Globalizer.GetLocalizedPhrase("select.dojan.medium");
        }
        if (this.TextHard != null)
        {
            this.TextHard.text = Globalizer.GetLocalizedPhrase("select.dojan.hard");
        }
        if (this.TextExtreme != null)
        {
            this.TextExtreme.text = Globalizer.GetLocalizedPhrase("select.dojan.extreme");
        }
        for (int i = 0; i < this.TrainingText.Length; i++)
        {
            this.TrainingText[i].text = Globalizer.GetLocalizedPhrase("select.dojan.training");
        }
    }
}
