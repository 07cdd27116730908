using UnityEngine;
using Hello.Validation;

public class ViewBoughtTheGame : ViewStoryPopup {

	private Transform transformChest;

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		base.OnValidateGUIElement(pResultHandler);
		transformChest = GetElement<Transform>("*/ChestMoveOut");
	}


	/// <summary>
	/// Shows or hides the chest child found during validation.
	/// </summary>
	public void ChestActive(bool active)
	{
		transformChest.gameObject.SetActive(active);
	}
}
