/// <summary>
/// Base class for tournament selection views. Subclasses fill buttonBack and buttonsSelect during
/// validation, and Setup then sets the lock on each selection button from the session's player
/// stats, running only once per instance.
/// </summary>
public class ViewSelectTournamentBase : View
{
    public AudioSetting SoundUnlockTournament;

    private bool hasBeenSetup;

    public Button buttonBack
    {
        get;
        protected set;
    }

    public Button[] buttonsSelect
    {
        get;
        protected set;
    }

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
    }

    public void Setup(ApplicationSession session)
    {
        // Later calls return at once, even with another session, so the locks reflect the stats
        // from the first call.
        if (hasBeenSetup)
        {
            return;
        }
        hasBeenSetup = true;
        for (int i = 0; i < buttonsSelect.Length; i++)
        {
            // A button may be an ArenaButton, a TournamentButton or neither, and only those with
            // HasLock change; every tournament button follows the Manchester arena's unlock state.
            ArenaButton arenaButton = buttonsSelect[i] as ArenaButton;
            if (arenaButton != null && arenaButton.HasLock)
            {
                arenaButton.isLocked = !session.localPlayerStats.GetIsArenaUnlocked(arenaButton.arena);
            }
            TournamentButton tournamentButton = buttonsSelect[i] as TournamentButton;
            if (tournamentButton != null && tournamentButton.HasLock)
            {
                tournamentButton.isLocked = !session.localPlayerStats.GetIsArenaUnlocked(Arena.Manchester);
            }
        }
    }
}
