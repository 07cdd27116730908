/// <summary>
/// A lockable button that picks a tournament.
/// </summary>
public class TournamentButton : LockButton
{
}
