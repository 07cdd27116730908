using System;

public class ViewSelectRegion : View
{
	public enum Region
	{
		NorthAmerica,
		SouthAmerica,
		Europe,
		Oceania
	}

	public Action<Region> OnRegionSelected;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		Array values = Enum.GetValues(typeof(Region));
		foreach (object obj in values)
		{
			Button element = GetElement<Button>("*/Region" + obj);
			if (!(element != null))
			{
				continue;
			}
			Region tmpRegion = (Region)obj;
			element.ClickElement = delegate
			{
				// OnRegionSelected must be set before any click, since it is invoked without a
				// null check.
				OnRegionSelected(tmpRegion);
			};
		}
	}
}
