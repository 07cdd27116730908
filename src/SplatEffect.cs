using Hello.Validation;
using CalmefenSequences;
using System.Collections;
using UnityEngine;

public class SplatEffect : ValidatableMonoBehaviour
{
	private CalmefenSequencePlayer sequenceIn;
	private CalmefenSequencePlayer sequenceOut;

	protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
	{
		sequenceIn = GetElement<CalmefenSequencePlayer>("*/In");
		sequenceOut = GetElement<CalmefenSequencePlayer>("*/Out");
	}

	public void PlayEffect()
	{
		// Cancels a pending Out from an earlier call, so each replay restarts the half-second
		// timing.
		StopAllCoroutines();

		StartCoroutine(Effect());
	}

	private IEnumerator Effect()
	{
		sequenceIn.PlayFromStart(null);

		yield return new WaitForSeconds(0.5f);

		sequenceOut.PlayFromStart(null);
	}
}
