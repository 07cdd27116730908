/*
 * Asset holding opponent definitions in one array per arena, loaded from Resources on first use as
 * a shared instance. GetOpponentsInArena maps an arena, including the night variants, to its
 * array, and the random pickers and GetAllOpponents build on that mapping. Validation checks each
 * array for null and for duplicate ids whenever the asset is validated.
 */
using UnityEngine;
using System.Collections.Generic;
using Hello;
using Hello.Validation;

[CreateAssetMenu(menuName = "Database/OpponentDatabase", order = 1)]
public class OpponentDatabase : ValidatableScriptableObject
{
    public OpponentDifficulty difficultySetting;
    public OpponentDefinition[] Opponents;
    public OpponentDefinition[] OpponentsIran;
    public OpponentDefinition[] OpponentsMexico;
    public OpponentDefinition[] OpponentsKorea;
    public OpponentDefinition[] OpponentsUSA;
    public OpponentDefinition[] OpponentsTanzania;
    public OpponentDefinition[] OpponentsShanghai;
    public OpponentDefinition[] OpponentsRio;
    public OpponentDefinition[] OpponentsManchester;

    /// <summary>
    /// Filled anew by each GetAllOpponents call and returned from it.
    /// </summary>
    private OpponentDefinition[] AllOpponents; //treat as private "cache" variable

    public override void OnValidateObject(ValidationResultHandler pResultHandler)
    {
        isValid();
    }

    /// <summary>
    /// Merges each arena's array into a set, so an opponent listed in several arenas appears only
    /// once; Dojang resolves to the general Opponents array. The result follows set enumeration
    /// order, not arena order, and every arena array must be non-null for UnionWith.
    /// </summary>
    public OpponentDefinition[] GetAllOpponents()
    {
        HashSet<OpponentDefinition> all = new HashSet<OpponentDefinition>();
        all.UnionWith(GetOpponentsInArena(Arena.Dojang));
        all.UnionWith(GetOpponentsInArena(Arena.Iran));
        all.UnionWith(GetOpponentsInArena(Arena.Korea));
        all.UnionWith(GetOpponentsInArena(Arena.Mexico_Night));
        all.UnionWith(GetOpponentsInArena(Arena.USA));
        all.UnionWith(GetOpponentsInArena(Arena.Tanzania));
        all.UnionWith(GetOpponentsInArena(Arena.Shanghai_Night));
        all.UnionWith(GetOpponentsInArena(Arena.Rio));
        all.UnionWith(GetOpponentsInArena(Arena.Manchester));

        AllOpponents = new OpponentDefinition[all.Count];
        all.CopyTo(AllOpponents);
        return AllOpponents;
    }

    /// <summary>
    /// Combines the results with |= so that every array is checked and every problem is logged,
    /// instead of stopping at the first failure.
    /// </summary>
    public bool isValid()
    {
        bool fail = !ValidateOpponentArray(Opponents);
        fail |= !ValidateOpponentArray(OpponentsIran);
        fail |= !ValidateOpponentArray(OpponentsMexico);
        fail |= !ValidateOpponentArray(OpponentsKorea);
        fail |= !ValidateOpponentArray(OpponentsUSA);
        fail |= !ValidateOpponentArray(OpponentsShanghai);
        fail |= !ValidateOpponentArray(OpponentsTanzania);
        fail |= !ValidateOpponentArray(OpponentsRio);
        fail |= !ValidateOpponentArray(OpponentsManchester);
        return !fail;
    }

    /// <summary>
    /// Null entries are skipped. Ids compare by firstName, or "user" for user entries, so two
    /// opponents with the same first name in one array fail. A user entry is logged but does not
    /// change the result, and duplicates across different arrays are not checked here.
    /// </summary>
    bool ValidateOpponentArray(OpponentDefinition[] opponents)
    {
        if (opponents == null)
        {
            Debug.LogError("No opponents", this);
            return false;
        }

        HashSet<string> allIds = new HashSet<string>();
        bool valid = true;

        foreach (OpponentDefinition o in opponents)
        {
            if (o == null)
            {
                continue;
            }
            if (allIds.Contains(o.id))
            {
                Debug.LogError("Duplicate opponents with id: " + o.id, this);
                valid = false;
            }
            allIds.Add(o.id);

            if (o.isUser)
            {
                Debug.LogError("There is a user in " + opponents, this);
            }
        }
        return valid;
    }

    /// <summary>
    /// Night variants share the day arena's list; Dojang and any other arena not listed fall
    /// through to the general Opponents array.
    /// </summary>
    private OpponentDefinition[] GetOpponentsInArena(Arena arena)
    {
        OpponentDefinition[] opponents;
        switch (arena)
        {
            case Arena.Iran:
            case Arena.Iran_Night:
                opponents = OpponentsIran;
                break;
            case Arena.Mexico:
            case Arena.Mexico_Night:
                opponents = OpponentsMexico;
                break;
            case Arena.Korea:
            case Arena.Korea_Night:
                opponents = OpponentsKorea;
                break;
            case Arena.Shanghai_Night:
                opponents = OpponentsShanghai;
                break;
            case Arena.USA:
                opponents = OpponentsUSA;
                break;
            case Arena.Tanzania:
                opponents = OpponentsTanzania;
                break;
            case Arena.Rio:
                opponents = OpponentsRio;
                break;
            case Arena.Manchester:
                opponents = OpponentsManchester;
                break;
            default:
                opponents = Opponents;
                break;
        }
        return opponents;
    }

    /// <summary>
    /// Slot 0 always holds the user, and count - 1 distinct opponents fill the rest. They are drawn
    /// from a copy of the list and each is removed after being picked, so none repeats. Returns
    /// null when the arena list is shorter than count; count 8 needs at least 8 entries even though
    /// only 7 are drawn.
    /// </summary>
    public OpponentDefinition[] GetRandomAndUser(Arena arena, int count, OpponentDefinition user)
    {
        var opponents = GetOpponentsInArena(arena);
        if (opponents.Length < count)
        {
            Debug.LogError("Not enough opponents: " + opponents.Length + " / " + count + " - " + arena.ToString());
            return null;
        }

        var chosenOpponents = new OpponentDefinition[count];
        var opponentList = new List<OpponentDefinition>(opponents);

        chosenOpponents[0] = user;

        for (int i = 1; i < count; i++)
        {
            var opponent = opponentList.Random();
            opponentList.Remove(opponent);
            chosenOpponents[i] = opponent;
        }
        return chosenOpponents;
    }

    /// <summary>
    /// Picks from the arena list without excluding anyone; returns null when the list is empty.
    /// </summary>
    public OpponentDefinition GetRandomNonUser(Arena arena)
    {
        var opponents = GetOpponentsInArena(arena);
        if (opponents.Length < 1)
        {
            Debug.LogError("Not enough opponents");
            return null;
        }
        return opponents.Random();
    }

    /// <summary>
    /// Loaded on first access from a Resources asset named OpponentDatabase; it stays null if that
    /// asset is missing, and each later access tries again.
    /// </summary>
    public static OpponentDatabase Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Resources.Load("OpponentDatabase", typeof(OpponentDatabase)) as OpponentDatabase;
            }
            return _instance;
        }
    }

    public static OpponentDatabase _instance;
}
