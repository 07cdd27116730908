/*
 * Sends gameplay and store events to Google Analytics under the fixed page "TKD", and only when
 * the player has approved the analytics privacy section. Each public method picks a category,
 * action and label and passes them to LogEvent. Arena labels come from GetArenaName, which merges
 * each night arena into its day arena.
 */
using RenvaTra.Privacy;

public static class GoogleAnalyticsTkd
{
	private const string PAGE = "TKD";
	private const string TITLE = "TKD";
	private const string CATEGORY_GENERAL = "General";
	private const string CATEGORY_STORE = "Store";
	private const string CATEGORY_SINGLEPLAYER = "Singleplayer";
	private const string CATEGORY_MULTIPLAYER = "Multiplayer";

	private const string ACTION_BOOT = "Boot";
	private const string ACTION_BUY = "Buy";
	private const string ACTION_START = "Start";
	private const string ACTION_COMPLETE = "Complete";
	private const string ACTION_CHAMPION = "Champion";
	private const string ACTION_ELIMINATED = "Eliminated";
	private const string ACTION_ERROR = "Error";
	private const string ACTION_WIN = "Win";
	private const string ACTION_LOOSE = "Loose";

	private const string LABEL_TUTORIAL = "Tutorial";
	private const string LABEL_IRAN = "Iran";
	private const string LABEL_MEXICO = "Mexico";
	private const string LABEL_KOREA = "Korea";
	private const string LABEL_DOJANG = "Dojang";
	private const string LABEL_TOURNAMENT = "Tournament";
	private const string LABEL_FREE = "Free";
	private const string LABEL_PREMIUM = "Premium";
	private const string LABEL_LOBBY = "Lobby";
	private const string LABEL_CHARACTER = "Character";


	/// <summary>
	/// Privacy approval is checked on every call, so an event raised before consent is dropped
	/// rather than queued. pValue defaults to 0 for events that carry no count.
	/// </summary>
	private static void LogEvent(string pCategory, string pAction, string pLabel, int pValue = 0)
	{
		var isSectionApproved = Privacy.IsSectionApproved(SectionType.GoogleAnalytics);
		if (!isSectionApproved)
		{
			return;
		}
		Google.analytics.logEvent(PAGE, pCategory, pAction, pLabel, pValue);

	}

	/// <summary>
	/// Day and night arenas share one label, so Korea_Night is reported as "Korea". Any arena not
	/// listed here is reported by its enum name.
	/// </summary>
	private static string GetArenaName(Arena pArena)
	{
		switch (pArena)
		{
			case Arena.Dojang:
				return LABEL_DOJANG;
			case Arena.Iran:
			case Arena.Iran_Night:
				return LABEL_IRAN;
			case Arena.Korea:
			case Arena.Korea_Night:
				return LABEL_KOREA;
			case Arena.Mexico:
			case Arena.Mexico_Night:
				return LABEL_MEXICO;
			default:
				return pArena.ToString();
		}
	}

	public static void Boot(bool pIsPayingUser)
	{
		LogEvent(CATEGORY_GENERAL, ACTION_BOOT, pIsPayingUser ? LABEL_PREMIUM : LABEL_FREE);
	}

	/// <summary>
	/// Rewrites the three known store entry keys to display labels; for example, "lobby" becomes
	/// "Lobby". Any other label is sent unchanged.
	/// </summary>
	public static void Buy(string pLabel)
	{
		switch (pLabel)
		{
			case "tournament":
				pLabel = LABEL_TOURNAMENT;
				break;
			case "lobby":
				pLabel = LABEL_LOBBY;
				break;
			case "characterselect":
				pLabel = LABEL_CHARACTER;
				break;
		}
		LogEvent(CATEGORY_STORE, ACTION_BUY, pLabel);
	}

	public static void TutorialStart()
	{
		LogEvent(CATEGORY_SINGLEPLAYER, ACTION_START, LABEL_TUTORIAL);
	}

	public static void TutorialComplete()
	{
		LogEvent(CATEGORY_SINGLEPLAYER, ACTION_COMPLETE, LABEL_TUTORIAL);
	}
	
	public static void TournamentEliminated(Arena pArena)
	{
		LogEvent(CATEGORY_SINGLEPLAYER, ACTION_ELIMINATED, GetArenaName(pArena));
	}

	public static void TournamentChampion(Arena pArena)
	{
		LogEvent(CATEGORY_SINGLEPLAYER, ACTION_CHAMPION, GetArenaName(pArena));
	}

	/// <summary>
	/// FirstBoot and any mode not listed here log nothing. Tutorial goes through TutorialStart, so
	/// it is reported with the tutorial label instead of an arena name.
	/// </summary>
	public static void MatchStart(Arena pArena, GameMode pMode)
	{		
		switch (pMode)
		{
			case GameMode.FirstBoot:
				break;			
			case GameMode.Multi:
				LogEvent(CATEGORY_MULTIPLAYER, ACTION_START, GetArenaName(pArena));
				break;
			case GameMode.Solo:
				LogEvent(CATEGORY_SINGLEPLAYER, ACTION_START, GetArenaName(pArena));
				break;
			case GameMode.Tutorial:
				TutorialStart();
				break;
		}
	}

	public static void MatchStats(bool pIsMultiplayer, bool pWinner, string pAttack, int pAmount)
	{
		// The attack name becomes the event label and pAmount becomes the event value, so a count
		// for each attack travels in a single event.
		LogEvent(pIsMultiplayer ? CATEGORY_MULTIPLAYER : CATEGORY_SINGLEPLAYER, pWinner ? ACTION_WIN : ACTION_LOOSE, pAttack, pAmount);
	}

	public static void Disconnected(string pState)
	{
		LogEvent(CATEGORY_GENERAL, ACTION_ERROR, pState);
	}
}
