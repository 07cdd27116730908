/*
 * Binds one button for each Region value to the OnRegionSelected action.
 */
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
		foreach (object value in values)
		{
			Button element = GetElement<Button>("*/Region" + value);
			if (element == null)
			{
				continue;
			}
			// Cast and kept per iteration so each delegate reports its own region.
			Region region = (Region)value;
			element.ClickElement = delegate
			{
				OnRegionSelected(region);
			};
		}
	}
}
