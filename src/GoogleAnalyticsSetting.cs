/*
 * Holds Google Analytics configuration as an editable ScriptableObject asset, with default values
 * such as a timeout of 15.
 */
using UnityEngine;
using Hello.Validation;

public class GoogleAnalyticsSetting : ValidatableScriptableObject
{
	public string trackingCode;
	public string domain;
	public string buildVersion;
	public bool debug;
	public bool keepBuildVersionUpToDate = true;
	public bool rememberPlayerBetweenSessions = true;
	public float wwwTimeout = 15f;

	public override void OnValidateObject(ValidationResultHandler pResultHandler)
	{
	}
}
