/// <summary>
/// A keyboard the player types a name on.
/// </summary>
public interface IInputKeyboard
{
    string text { get; }

    bool done { get; }

    bool wasCanceled { get; }

    void Hide();
}
