/// <summary>
/// A button that buys something in the store.
/// </summary>
public class StoreButton : Button
{
}
