using Hello.Validation;

/// <summary>
/// A validatable part of the interface: screens, belts, arena roots.
/// </summary>
public class ValidatableGUIElement : ValidatableMonoBehaviour
{
}
