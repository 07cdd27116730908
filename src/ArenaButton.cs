/// <summary>
/// A lock button that also carries the Arena it stands for.
/// </summary>
public class ArenaButton : LockButton
{
    public Arena arena;
}
