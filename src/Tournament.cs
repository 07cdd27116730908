/*
 * Single-elimination bracket for one arena, kept as a binary tree of TournamentMatch nodes with
 * the final at the root. CreateNewTournament builds the tree for a power-of-two field and places
 * the fighters at the leaves. The user's pending match is found by a top-down search, and each
 * user win is recorded there before every other match at that depth is simulated. The bracket is
 * saved as JSON in PlayerPrefs per arena, and night variants share the day arena's slot.
 */
using UnityEngine;
using Hello;
using JohJSON;

public class Tournament
{
    public Tournament(Arena arena)
    {
        this.arena = arena;
    }

    public Arena arena { get; private set; }    

    public TournamentMatch tree { get; private set; }
    

    /// <summary>
    /// False when the tree is missing or reports itself invalid, and also once the final has a
    /// winner.
    /// </summary>
    public bool isInProgress{
        get {
            if (!isValid)
            {
                Debug.LogWarning("Tournament not valid, is no longer in progress");
                return false;
            }
            return tree != null && tree.State != MatchState.Winner;
        }

    }

    /// <summary>
    /// True only once the final has a winner and that winner is the user.
    /// </summary>
    public bool isWon
    {
        get
        {
            return tree != null && tree.Winner != null && tree.Winner.isUser;
        }
    }

    /// <summary>
    /// Gives the user the win in their pending match, then simulates every match at that same depth
    /// so the rest of the round finishes. Does nothing when the user has no pending match.
    /// </summary>
    public void SetMatchWonByUserAndSimulateRest()
    {
        var nextUserMatch = GetUserNextMatch(tree);
        if (nextUserMatch != null)
        {
            nextUserMatch.SetWinner(nextUserMatch.PreMatchA.Winner.isUser ? nextUserMatch.PreMatchA.Winner : nextUserMatch.PreMatchB.Winner);
            SimulateToDepth(tree, nextUserMatch.Depth);
        }
    }

    /// <summary>
    /// The opponent is whichever pre-match winner is not the user; returns null when there is no
    /// pending match.
    /// </summary>
    public OpponentDefinition GetNextMatchOpponent()
    {
        var nextUserMatch = GetUserNextMatch(tree);
        if (nextUserMatch == null)
        {
            return null;
        }
        return nextUserMatch.PreMatchA.Winner.isUser ? nextUserMatch.PreMatchB.Winner : nextUserMatch.PreMatchA.Winner;
    }

    /// <summary>
    /// -1 means there is no pending match; the final is depth 0, and depth grows toward the first
    /// round.
    /// </summary>
    public int GetNextMatchDepth()
    {
        var nextUserMatch = GetUserNextMatch(tree);
        if (nextUserMatch == null)
        {
            return -1;
        }
        return nextUserMatch.Depth;
    }

    /// <summary>
    /// Descends until it reaches nodes at the given depth and calls Simulate on each of them, never
    /// going deeper.
    /// </summary>
    private void SimulateToDepth(TournamentMatch tree, int depth)
    {
        if (tree == null)
        {
            return;
        }
        if (tree.Depth < depth)
        {
            SimulateToDepth(tree.PreMatchA, depth);
            SimulateToDepth(tree.PreMatchB, depth);
        }
        else
        {
            tree.Simulate();
        }
    }

    /// Finds the earliest matched where the user is set as matchWinner
    private TournamentMatch GetUserNextMatch(TournamentMatch tree)
    {
        // Leaves have no pre-matches and end the search. A node is returned when either of its
        // pre-matches is decided with the user as winner; otherwise A's subtree is searched before
        // B's.
        if (tree == null || tree.PreMatchA == null || tree.PreMatchB == null)
        {
            return null;
        }

        if (tree.PreMatchA.State == MatchState.Winner && tree.PreMatchA.Winner.isUser)
        {
            return tree;
        }

        if (tree.PreMatchB.State == MatchState.Winner && tree.PreMatchB.Winner.isUser)
        {
            return tree;
        }

        var match = GetUserNextMatch(tree.PreMatchA);
        if (match != null)
        {
            return match;
        }

        match = GetUserNextMatch(tree.PreMatchB);
        if (match != null)
        {
            return match;
        }

        return null;
    }

    /// <summary>
    /// The length must be a power of two and above zero; 0 is rejected separately because
    /// isPowerOfTwo(0) is true. On rejection the current tree is left unchanged.
    /// </summary>
    public void CreateNewTournament(OpponentDefinition[] opponents)
    {
        if (opponents.Length == 0 || !isPowerOfTwo(opponents.Length))
        {
            Debug.LogError(string.Format("invalid number of opponents: {0}, needs to be power of 2 and larger than 0", opponents.Length));
            return;
        }
        this.tree = CreateTournamentStage(opponents.Length);
        this.tree.SetWinnersToLeafNodes(opponents);
    }

    /// <summary>
    /// Doubles slots on each level until they reach the field size, so 8 opponents give depths 0 to
    /// 3 with 8 leaves at depth 3.
    /// </summary>
    private TournamentMatch CreateTournamentStage(int opponents, int slots = 1, int depth = 0)
    {
        TournamentMatch tree = new TournamentMatch(depth);
        if (slots < opponents)
        {
            tree.PreMatchA = this.CreateTournamentStage(opponents, slots * 2, depth + 1);
            tree.PreMatchB = this.CreateTournamentStage(opponents, slots * 2, depth + 1);
        }
        return tree;
    }

    private bool isPowerOfTwo(int x)
    {
        // A power of two has exactly one set bit, and x & (x - 1) clears the lowest set bit; 8 & 7
        // is 0, while 6 & 5 is 4.
        return (x & (x - 1)) == 0;
    }

    public string arenaName
    {
        get { return arena.ToString(); }
    }

    /// <summary>
    /// Night variants map to their day arena, so both use one save slot and the same saved arena
    /// value.
    /// </summary>
    static int GetArenaSaveKey(Arena arena)
    {
        var key = (int)arena;
        switch (arena)
        {
            case Arena.Iran_Night:
                key = (int)Arena.Iran;
                break;
            case Arena.Korea_Night:
                key = (int)Arena.Korea;
                break;
            case Arena.Mexico_Night:
                key = (int)Arena.Mexico;
                break;
            default:
                break;
        }
        return key;
    }

    private bool isValid
    {
        get
        {
            if(tree == null)
            {
                return false;
            }
            return tree.isValid;
        }
    }

    /// <summary>
    /// Stores the arena as its save key, so a night tournament reloads as the day arena; the tree
    /// is left out when none exists.
    /// </summary>
    public string Serialize()
    {
        var node = new JSONNode();
        node["arena"].asInt = GetArenaSaveKey(arena);
       
        if (tree != null)
        {
            node["tree"] = tree.Serialize();
        }

        return node.ToString();
    }

    /// <summary>
    /// Empty input or JSON that does not parse gives null. The tree is rebuilt from depth 0, and
    /// the given opponents are passed down for it to match fighters against.
    /// </summary>
    public static Tournament Deserialize(string jsonString, OpponentDefinition[] opponents)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var node = JSONNode.CreateFromString(jsonString);
        if (node == null)
        {
            return null;
        }
        Arena arena = (Arena)node["arena"].asInt;

        var tournament = new Tournament(arena);

        if (node.PropertyExists("tree"))
        {
            tournament.tree = TournamentMatch.Deserialize(node["tree"], opponents, 0);
        }

        return tournament;
    }

    /// <summary>
    /// Writes without calling PlayerPrefs.Save, so the data reaches disk on a later flush.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetString("tournament-" + GetArenaSaveKey(arena), Serialize());
    }

    /// <summary>
    /// The database's opponents with the user appended form the lookup list for the saved tree.
    /// When nothing is saved, a new tournament for the requested arena is returned with no tree, so
    /// isInProgress stays false until CreateNewTournament runs.
    /// </summary>
    public static Tournament Load(Arena arena, OpponentDefinition user)
    {
        string jsonString = PlayerPrefs.GetString("tournament-" + GetArenaSaveKey(arena));
        Tournament tournament = Tournament.Deserialize(jsonString, OpponentDatabase.Instance.GetAllOpponents().Append(user));
        if(tournament == null)
        {
            Debug.Log("No tournament data, create new!");
            tournament = new Tournament(arena);
        }

        return tournament;
    }
}
