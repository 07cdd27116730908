/// <summary>
/// A settings button that switches something on or off.
/// </summary>
public class ToggleButton : Button
{
}
