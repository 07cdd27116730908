using Hello.Validation;
using KnodSequences;
using System.Collections;
using UnityEngine;

public class SplatEffect : ValidatableMonoBehaviour
{
	private KnodSequencePlayer sequenceIn;
	private KnodSequencePlayer sequenceOut;

	protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
	{
		sequenceIn = GetElement<KnodSequencePlayer>("*/In");
		sequenceOut = GetElement<KnodSequencePlayer>("*/Out");
	}

	public void PlayEffect()
	{
		// Cancels a pending outro, so retriggering restarts the whole in, wait, out timing.
		StopAllCoroutines();

		StartCoroutine(Effect());
	}

	private IEnumerator Effect()
	{
		sequenceIn.PlayFromStart(null);

		// The outro starts 0.5 s after the intro, whatever the intro's length.
		yield return new WaitForSeconds(0.5f);

		sequenceOut.PlayFromStart(null);
	}
}
