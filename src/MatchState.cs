/// <summary>
/// Whether a tournament match has been decided.
/// </summary>
public enum MatchState
{
    Undecided,
    Winner,
}
