/*
 * Shows only the belt at the given index among the NiceBelt children; an index outside 0 to
 * BeltCount−1 hides them all.
 */
using UnityEngine;
using Hello.Validation;

public class ViewBeltCeremonySecondPart : View {

	private Transform[] belts;
	private static int TIER_COUNT = BeltInfo.BeltCount;
	
	
	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler) {
		belts = new Transform[TIER_COUNT];
		for (int i = 0; i < TIER_COUNT; i++)
		{
			belts[i] = GetElement<Transform>("*/NiceBelt"+i);
		}
	}

	public void SetupBeltCeremony(int showBeltIndex)
	{
		for (int i = 0; i < TIER_COUNT; i++)
		{
			belts[i].gameObject.SetActive(showBeltIndex == i);
		}
	}
}
