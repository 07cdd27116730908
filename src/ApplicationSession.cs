using RenvaTra.Modules.StoreModules;

/// <summary>
/// What the running app shares between its states: the store, the player's profile and whether the
/// player has premium.
/// </summary>
public class ApplicationSession
{
    public StoreModule store;
    public LocalPlayerStats localPlayerStats;
    public bool hasPremium;
}
