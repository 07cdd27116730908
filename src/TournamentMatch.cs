using JohJSON;
using UnityEngine;

/// <summary>
/// One match of a knockout bracket. A leaf holds an entrant as its winner; any other match is
/// decided between the winners of its two earlier matches (PreMatchA and PreMatchB).
/// </summary>
public class TournamentMatch
{
    public TournamentMatch(int depth)
    {
        Depth = depth;
        State = MatchState.Undecided;
    }

    public TournamentMatch PreMatchA { get; set; }
    public TournamentMatch PreMatchB { get; set; }
    public int Depth { get; private set; }
    public MatchState State { get; private set; }
    public OpponentDefinition Winner { get; private set; }

    public void SetWinner(OpponentDefinition winner)
    {
        Winner = winner;
        State = MatchState.Winner;
    }

    /// <summary>
    /// Decides an open match between two known entrants by a coin toss; a decided match, or one
    /// still waiting for an entrant, is left as it is.
    /// </summary>
    public void Simulate()
    {
        if (State == MatchState.Winner || PreMatchA == null || PreMatchB == null
            || PreMatchA.State != MatchState.Winner || PreMatchB.State != MatchState.Winner)
        {
            return;
        }
        SetWinner(Random.Range(0, 2) == 0 ? PreMatchA.Winner : PreMatchB.Winner);
    }

    /// <summary>
    /// Sets the entrants on the leaves from left to right; there must be one per leaf.
    /// </summary>
    public void SetWinnersToLeafNodes(OpponentDefinition[] opponents)
    {
        int next = 0;
        SetLeaves(opponents, ref next);
    }

    private void SetLeaves(OpponentDefinition[] opponents, ref int next)
    {
        if (PreMatchA == null || PreMatchB == null)
        {
            SetWinner(opponents[next++]);
            return;
        }
        PreMatchA.SetLeaves(opponents, ref next);
        PreMatchB.SetLeaves(opponents, ref next);
    }

    /// <summary>
    /// Every leaf has its entrant, every match has both or neither earlier match, and a decided
    /// match's winner is one of its two entrants.
    /// </summary>
    public bool isValid
    {
        get
        {
            if (PreMatchA == null || PreMatchB == null)
            {
                return PreMatchA == null && PreMatchB == null && State == MatchState.Winner && Winner != null;
            }
            if (!PreMatchA.isValid || !PreMatchB.isValid)
            {
                return false;
            }
            return State != MatchState.Winner || (Winner != null && (Winner == PreMatchA.Winner || Winner == PreMatchB.Winner));
        }
    }

    /// <summary>
    /// {"winner": id, "a": {...}, "b": {...}}; the winner is stored by OpponentDefinition.id
    /// ("user" for the player) and left out while undecided.
    /// </summary>
    public JSONNode Serialize()
    {
        JSONNode node = new JSONNode();
        if (State == MatchState.Winner && Winner != null)
        {
            node["winner"].asText = Winner.id;
        }
        if (PreMatchA != null && PreMatchB != null)
        {
            node["a"] = PreMatchA.Serialize();
            node["b"] = PreMatchB.Serialize();
        }
        return node;
    }

    /// <summary>
    /// A winner whose id is not in opponents stays undecided, which makes a leaf invalid.
    /// </summary>
    public static TournamentMatch Deserialize(JSONNode node, OpponentDefinition[] opponents, int depth)
    {
        TournamentMatch match = new TournamentMatch(depth);
        string winnerId = node["winner"].asText;
        foreach (OpponentDefinition opponent in opponents)
        {
            if (winnerId != null && opponent != null && opponent.id == winnerId)
            {
                match.SetWinner(opponent);
                break;
            }
        }
        if (node.PropertyExists("a") && node.PropertyExists("b"))
        {
            match.PreMatchA = Deserialize(node["a"], opponents, depth + 1);
            match.PreMatchB = Deserialize(node["b"], opponents, depth + 1);
        }
        return match;
    }
}
