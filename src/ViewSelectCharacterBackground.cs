/// <summary>
/// A view with no elements to cache, so its validation step does nothing.
/// </summary>
public class ViewSelectCharacterBackground : View
{
	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
	}
}
