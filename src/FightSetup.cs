/// <summary>
/// One fight as the states hand it on: Solo or Multi set it up, PreGame shows it, Fight plays it
/// and Result settles it.
/// </summary>
public class FightSetup
{
    public Arena arena;

    /// <summary>
    /// The AI opponent in single player; null in multiplayer.
    /// </summary>
    public OpponentDefinition opponent;

    public string opponentName;
    public int opponentRank;
    public int opponentAvatar;

    public bool isTutorial;
    public bool isFirstBoot;

    /// <summary>
    /// The bracket this match is part of, and the picker its arena was chosen on; both null in
    /// training and multiplayer.
    /// </summary>
    public Tournament tournament;
    public ViewSelectTournament1 picker;

    /// <summary>
    /// The arena a won tournament unlocked, for the picker to show.
    /// </summary>
    public Arena? unlocked;

    /// <summary>
    /// The networked game matchmaking found, with the opponent's identity from the name it
    /// signed in with; null in single player.
    /// </summary>
    public ServiceMatchmaking.GameFound gameFound;
    public NameIdSerializer opponentId;

    public FightSetup(Arena arena, OpponentDefinition opponent)
    {
        this.arena = arena;
        this.opponent = opponent;
        opponentName = opponent.firstName;
        opponentRank = opponent.rank;
        opponentAvatar = opponent.avatar;
    }

    /// <summary>
    /// Against the opponent the lobby names, in the arena it chose.
    /// </summary>
    public FightSetup(ServiceMatchmaking.GameFound found)
    {
        gameFound = found;
        arena = (Arena)found.ArenaIndex;
        NorteNor.LobbyPlayer player = found.Players[found.OpponentPlayerNumber];
        opponentId = new NameIdSerializer();
        opponentId.Decode(player.Name);
        opponentName = opponentId.playerName;
        opponentRank = player.Rank;
        opponentAvatar = player.Character;
    }

    /// <summary>
    /// The local player's index in the game: 0 against the AI.
    /// </summary>
    public int localPlayer
    {
        get { return isMulti ? gameFound.LocalPlayerNumber : 0; }
    }

    public bool isMulti
    {
        get { return gameFound != null; }
    }

    /// <summary>
    /// 1 or 2: which tournament picker the arena is on.
    /// </summary>
    public int tournamentId
    {
        get { return picker is ViewSelectTournament2 ? 2 : 1; }
    }
}
