/// <summary>
/// The kind of match being played, as analytics reports it.
/// </summary>
public enum GameMode
{
    FirstBoot,
    Multi,
    Solo,
    Tutorial,
}
