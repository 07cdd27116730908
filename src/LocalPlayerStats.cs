/*
 * Holds the local player's profile, match counters, flags and arena unlocks, and keeps them in
 * PlayerPrefs as one JSON string under a single key. Save turns the fields into a JSONNode through
 * Serialize and writes that node out. Load reads the string back and builds a fresh instance
 * through Deserialize, which also moves older keys to new ones and resaves when it finds any.
 * Getter and setter pairs map tournament ids and arenas onto private flags, so callers never touch
 * those fields directly. The per-opponent match tally is keyed by each opponent's device id hash
 * and is stored in the same JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using JohJSON;

public class LocalPlayerStats
{
    /// <summary>
    /// PlayerPrefs key for the whole serialized profile; Save and Load must use the same key or
    /// saved progress is not found.
    /// </summary>
    const string saveKey = "PlayerInfo";

    /// <summary>
    /// Default name; Deserialize also puts it back whenever the stored name is null or empty.
    /// </summary>
    public string name = "Player";
    public string networkToken;
    public int avatar;


    public int rank;
    public int belt; // The current belt / grade the player is in, ie 5 for Black Belt, 6 for Black Belt 2ngd Degree, etc
    public int beltMax; // The maxbelt this player has reached, ie 5 for Black Belt, 6 for Black Belt 2ngd Degree, etc


    /// <summary>
    /// Computed rather than stored: only the won and lost counts are saved, so 7 won and 3 lost
    /// give 10 played. The disconnect counters are not included.
    /// </summary>
    public int playedMultiPlayer { get { return wonMultiPlayer + lostMultiPlayer; } }
    public int wonMultiPlayer;
    public int lostMultiPlayer;

    public int playedSinglePlayer { get { return wonSinglePlayer + lostSinglePlayer; } }
    public int wonSinglePlayer;
    public int lostSinglePlayer;

    public int disconnectedLobby;
    public int disconnectedScoreBoard;
    public int disconnectedMultiPlayer;

    /// <summary>
    /// Keys the player has earned, as by watching ads (TkdAds).
    /// </summary>
    public int keys;

    /// <summary>
    /// Number of matches played against each opponent, keyed by the opponent's device id hash. It
    /// is filled by increasePlayedMatchesWithOpponent and saved under "opponents".
    /// </summary>
    Dictionary<int, int> opponentMatches = new Dictionary<int, int>();

    public bool hasSeenWelcomeDialog;
    public bool hasPlayedTutorial;
    public bool hasCompletedTutorial;
    public bool hasPlayerFirstBoot;
    public bool hasSeenLobbyGuide;
    public bool isPayingUser;
    /// <summary>
    /// Private: only GetWonTournament and SetWonTournament reach it, and they route every id other
    /// than 2 here.
    /// </summary>
    bool wonTournament1; //cannot be removed since it might be in someones save file
    public bool wonTournament2;
    /// <summary>
    /// Backs GetHasPlayedWonTournament for every id other than 2; hasPlayedWonTanzania backs id 2.
    /// </summary>
    bool hasPlayedWonKorea;
    bool hasPlayedWonTanzania;
    public bool hasSeenMultiplayerGuide;
    public bool hasTurnedOffMusic;
    public bool hasTurnedOffSoundEffects;
    public bool hasTurnedOffRecording;

    // Multiplayer event handling
    public string serviceClientMode;
    public string viewSelectRegion;
    public bool seenMultiplayerBetaWarning;
    public bool playerForfietMultiplayerMatch;

    /// <summary>
    /// Private unlock flags, read through GetIsArenaUnlocked and set through Unlock. Each is saved
    /// under a short key such as "korea".
    /// </summary>
    bool unlockedArenaMexico;
    bool unlockedArenaKorea;
    bool unlockedArenaTanzania;
    bool unlockedArenaShanghai;
    bool unlockedArenaRio;
    bool unlockedArenaManchester;

    /// <summary>
    /// Builds a three-line summary: the solo record, the multiplayer record and the selected
    /// region. played is a float so the win ratio divides without integer truncation; 3 wins and 1
    /// loss give "Solo 3/4 (75.0%)". The percentage is left out when nothing was played, which
    /// avoids dividing by zero.
    /// </summary>
    public string GetStatsString()
    {
        float played;

        StringBuilder newString = new StringBuilder();

        played = wonSinglePlayer + lostSinglePlayer;
        newString.Append("Solo " + wonSinglePlayer + "/" + played);

        if (played > 0)
            newString.Append(" (" + (wonSinglePlayer / played * 100.0f).ToString(".0") + "%)");

        played = wonMultiPlayer + lostMultiPlayer;
        newString.Append("\nMulti " + wonMultiPlayer + "/" + played);

        if (played > 0)
            newString.Append(" (" + (wonMultiPlayer / played * 100.0f).ToString(".0") + "%)");

        // A null region is joined as an empty string, leaving just "Region ".
        newString.Append("\nRegion " + viewSelectRegion);

        return newString.ToString();
    }

    /// <summary>
    /// Any id other than 2, including 0 or a negative value, reads the Korea flag.
    /// </summary>
    public bool GetHasPlayedWonTournament(int tournamentId)
    {
        switch (tournamentId)
        {
            case 2:
                return hasPlayedWonTanzania;
            default:
                return hasPlayedWonKorea;
        }
    }

    public void SetHasPlayedWonTournament(int tournamentId, bool value)
    {
        switch (tournamentId)
        {
            case 2:
                hasPlayedWonTanzania = value;
                break;
            default:
                hasPlayedWonKorea = value;
                break;
        }
    }

    /// <summary>
    /// Same mapping as GetHasPlayedWonTournament: id 2 reads wonTournament2 and every other id
    /// reads wonTournament1.
    /// </summary>
    public bool GetWonTournament(int tournamentId)
    {
        switch (tournamentId)
        {
            case 2: return wonTournament2;
            default: return wonTournament1;
        }
    }

    public void SetWonTournament(int tournamentId, bool value)
    {
		switch (tournamentId)
		{
			case 2:
				wonTournament2 = value;
				break;
			default:
				wonTournament1 = value;
				break;
		}
    }

    /// <summary>
    /// Arenas without a flag of their own, such as Dojang or the night variants, always count as
    /// unlocked.
    /// </summary>
    public bool GetIsArenaUnlocked(Arena arena)
    {
        switch (arena)
        {
            case Arena.Korea:
                return unlockedArenaKorea;
            case Arena.Mexico:
                return unlockedArenaMexico;
            case Arena.Shanghai_Night:
                return unlockedArenaShanghai;
            case Arena.Tanzania:
                return unlockedArenaTanzania;
            case Arena.Rio:
                return unlockedArenaRio;
            case Arena.Manchester:
                return unlockedArenaManchester;
            default:
                return true;
        }
    }

    /// <summary>
    /// Arenas without a flag fall through silently, so locking them has no effect and
    /// GetIsArenaUnlocked keeps returning true for them.
    /// </summary>
    public void Unlock(Arena arena, bool isUnlocked)
    {
        switch (arena)
        {
            case Arena.Korea:
                unlockedArenaKorea = isUnlocked;
                break;
            case Arena.Mexico:
                unlockedArenaMexico = isUnlocked;
                break;
            case Arena.Shanghai_Night:
                unlockedArenaShanghai = isUnlocked;
                break;
            case Arena.Tanzania:
                unlockedArenaTanzania = isUnlocked;
                break;
            case Arena.Rio:
                unlockedArenaRio = isUnlocked;
                break;
            case Arena.Manchester:
                unlockedArenaManchester = isUnlocked;
                break;
        }
    }

    /// <summary>
    /// Joining is allowed when the local session has premium or the opponent reports premium. A
    /// null opponent with a non-premium session is refused. session is read first, so it cannot be
    /// null.
    /// </summary>
    public bool isAllowedToJoin(NameIdSerializer opponentId, ApplicationSession session)
    {
        if (session.hasPremium)
        {
            //you always get to play premium users
            return true;
        }

        if (opponentId != null)
        {
            if (opponentId.opponentHasPremium) {
                //you are allowed to play premium users.
                return true;
            }
        }

        //no, you are not allowed to join this player
        return false;
    }

    /// <summary>
    /// The entry is created at 0 the first time an opponent is seen so the increment works. The
    /// count changes only in memory until Save runs.
    /// </summary>
    public void increasePlayedMatchesWithOpponent(NameIdSerializer opponentId)
    {
        if (!opponentMatches.ContainsKey(opponentId.deviceIdHash) )
        {
            opponentMatches.Add(opponentId.deviceIdHash, 0);
        }
        opponentMatches[opponentId.deviceIdHash]++;
    }

    /// <summary>
    /// amount is added without checks, so a negative value removes keys.
    /// </summary>
    public void IncreaseKeys(int amount)
    {
        keys += amount;
    }

    /// <summary>
    /// Writes each persisted field under a fixed JSON key. Deserialize reads the same keys, so
    /// renaming a key here without the matching change there loses that value on the next load.
    /// </summary>
    JSONNode Serialize()
    {
        JSONNode node = new JSONNode();

        node["name"].asText = name;
        node["networkToken"].asText = networkToken;
        node["avatar"].asInt = avatar;
        
        // Arenas
        node["korea"].asBool = unlockedArenaKorea;
        node["mexico"].asBool = unlockedArenaMexico;
        node["tanzania"].asBool = unlockedArenaTanzania;
        node["shanghai"].asBool = unlockedArenaShanghai;
        node["rio"].asBool = unlockedArenaRio;
        node["manchester"].asBool = unlockedArenaManchester;
        node["wonTournament1"].asBool = wonTournament1;
        node["wonTournament2"].asBool = wonTournament2;
        node["isPayingUser"].asBool = isPayingUser;

        node["wonMultiPlayer"].asInt = wonMultiPlayer;
        node["lostMultiPlayer"].asInt = lostMultiPlayer;

        node["wonSinglePlayer"].asInt = wonSinglePlayer;
        node["lostSinglePlayer"].asInt = lostSinglePlayer;

        node["disconnectedLobby"].asInt = disconnectedLobby;
        node["disconnectedScoreBoard"].asInt = disconnectedScoreBoard;
        node["disconnectedMultiPlayer"].asInt = disconnectedMultiPlayer;
        node["keys"].asInt = keys;

        node["hasPlayedTutorial"].asBool = hasPlayedTutorial;
        node["hasSeenWelcomeDialog"].asBool = hasSeenWelcomeDialog;
        node["hasCompletedTutorial"].asBool = hasCompletedTutorial;
        // Stored under "hasPlayerFirstBoot_2" rather than under the field's own name; Deserialize
        // reads the same key.
        node["hasPlayerFirstBoot_2"].asBool = hasPlayerFirstBoot;
        node["hasSeenMultiplayerGuide"].asBool = hasSeenMultiplayerGuide;
        node["hasSeenLobbyGuide"].asBool = hasSeenLobbyGuide;
        node["hasPlayedWonKorea"].asBool = hasPlayedWonKorea;
        node["hasPlayedWonTanzania"].asBool = hasPlayedWonTanzania;

        node["hasTurnedOffMusic"].asBool = hasTurnedOffMusic;
        node["hasTurnedOffSoundEffects"].asBool = hasTurnedOffSoundEffects;
        node["hasTurnedOffRecording"].asBool = hasTurnedOffRecording;

        node["rank"].asInt = rank;
        node["belt"].asInt = belt;
        node["beltMax"].asInt = beltMax;
		
		node["serviceClientMode"].asText = serviceClientMode;
		node["viewSelectRegion"].asText = viewSelectRegion;
        node["seenMultiplayerBetaWarning"].asBool = seenMultiplayerBetaWarning;
        node["playerForfietMultiplayerMatch"].asBool = playerForfietMultiplayerMatch;
        
        // Serialize opponents
        var opponentsNode = new JSONNode();
        foreach (var pair in opponentMatches)
        {
            opponentsNode[pair.Key.ToString()].asInt = pair.Value;
        }

        node["opponents"] = opponentsNode;

        return node;
    }

    /// <summary>
    /// Rebuilds an instance by copying each key back into its field. Values under the legacy keys
    /// "wonKorea" and "wonTanzania" are merged into wonTournament1 and wonTournament2. If either
    /// legacy key exists, the stats are saved once, which rewrites the profile with only the new
    /// keys, since Serialize never writes the old ones.
    /// </summary>
    static LocalPlayerStats Deserialize(JSONNode node)
    {
        bool needResave = false;

        LocalPlayerStats stats = new LocalPlayerStats();
        stats.name = node["name"].asText;
        stats.networkToken = node["networkToken"].asText;
        stats.avatar = node["avatar"].asInt;

        stats.unlockedArenaKorea = node["korea"].asBool;
        stats.unlockedArenaMexico = node["mexico"].asBool;
        stats.unlockedArenaTanzania = node["tanzania"].asBool;
        stats.unlockedArenaShanghai = node["shanghai"].asBool;
        stats.unlockedArenaRio = node["rio"].asBool;
        stats.unlockedArenaManchester = node["manchester"].asBool;

		stats.wonTournament1 = node["wonTournament1"].asBool;
		if (node.PropertyExists("wonKorea"))
		{
			Debug.Log("Resaving 'wonKorea' as 'wonTournament1'");
			needResave = true;
			// OR keeps a win recorded under either key; a false under one key never clears a true
			// under the other.
			stats.wonTournament1 = stats.wonTournament1 || node["wonKorea"].asBool;
		}

        stats.wonTournament2 = node["wonTournament2"].asBool;
        if (node.PropertyExists("wonTanzania"))
        {
            Debug.Log("Resaving 'wonTanzania' as 'wonTournament2'");
            needResave = true;
            stats.wonTournament2 = stats.wonTournament2 || node["wonTanzania"].asBool;
        }

        stats.isPayingUser = node["isPayingUser"].asBool;

		stats.wonSinglePlayer = node["wonSinglePlayer"].asInt;
		stats.lostSinglePlayer = node["lostSinglePlayer"].asInt;

		stats.wonMultiPlayer = node["wonMultiPlayer"].asInt;
        stats.lostMultiPlayer = node["lostMultiPlayer"].asInt;

        stats.disconnectedLobby = node["disconnectedLobby"].asInt;
        stats.disconnectedScoreBoard = node["disconnectedScoreBoard"].asInt;
        stats.disconnectedMultiPlayer = node["disconnectedMultiPlayer"].asInt;
        stats.keys = node["keys"].asInt;

        stats.hasPlayedTutorial = node["hasPlayedTutorial"].asBool;
        stats.hasSeenWelcomeDialog = node["hasSeenWelcomeDialog"].asBool;
        stats.hasCompletedTutorial = node["hasCompletedTutorial"].asBool;
        stats.hasPlayerFirstBoot = node["hasPlayerFirstBoot_2"].asBool;
        stats.hasSeenMultiplayerGuide = node["hasSeenMultiplayerGuide"].asBool;
        stats.hasSeenLobbyGuide = node["hasSeenLobbyGuide"].asBool;
        stats.hasPlayedWonKorea = node["hasPlayedWonKorea"].asBool;
        stats.hasPlayedWonTanzania = node["hasPlayedWonTanzania"].asBool;

        stats.hasTurnedOffMusic = node["hasTurnedOffMusic"].asBool;
        stats.hasTurnedOffSoundEffects = node["hasTurnedOffSoundEffects"].asBool;
        stats.hasTurnedOffRecording = node["hasTurnedOffRecording"].asBool;

        // rank
        stats.rank = node["rank"].asInt;

        // Belt
        stats.belt = node["belt"].asInt;
        stats.beltMax = node["beltMax"].asInt;
		
		stats.serviceClientMode = node["serviceClientMode"].asText;
		stats.viewSelectRegion = node["viewSelectRegion"].asText;
        stats.seenMultiplayerBetaWarning = node["seenMultiplayerBetaWarning"].asBool;
        stats.playerForfietMultiplayerMatch = node["playerForfietMultiplayerMatch"].asBool;
		
        // Load opponents
        stats.opponentMatches = new Dictionary<int, int>();
        var opponentsNode = node["opponents"];
        // Each property name is a hash in text form and is parsed back to the int key; its value
        // is the match count.
        foreach (var dictEntry in opponentsNode.dictionaryValues)
        {
            stats.opponentMatches.Add(int.Parse(dictEntry.Key), dictEntry.Value.asInt);
        }

        // A missing or blank saved name falls back to the default.
        if (string.IsNullOrEmpty(stats.name))
        {
            stats.name = "Player";
        }

        // Save runs on the new instance, so the migrated data is written under saveKey before the
        // instance is returned.
        if (needResave) {
            stats.Save();
        }

        return stats;
    }

    /// <summary>
    /// Replaces the whole stored profile each time; PlayerPrefs.Save writes it to disk immediately
    /// rather than waiting for the application to quit.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetString(saveKey, Serialize().ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// PlayerPrefs.GetString returns an empty string for a key that was never set; the parsed
    /// result goes straight to Deserialize.
    /// </summary>
    public static LocalPlayerStats Load()
    {
        string savedProgress = PlayerPrefs.GetString(saveKey);

        JSONNode savedNode = JSONNode.CreateFromString(savedProgress);

        return Deserialize(savedNode);
    }

    /// <summary>
    /// One OpponentDefinition for the local player, created on first use and reused on every later
    /// call.
    /// </summary>
    OpponentDefinition _cachedUser;
    /// <summary>
    /// Creates the instance once and refreshes avatar, name, rank and voice on every call, so
    /// anyone holding the returned object sees later changes too. isUser makes its id "user", which
    /// lets tournament and database code tell it apart from regular opponents.
    /// </summary>
    public OpponentDefinition GetUserAvatarDefinition()
    {
        if (_cachedUser == null)
        {
            _cachedUser = ScriptableObject.CreateInstance<OpponentDefinition>();
            _cachedUser.isUser = true;
        }

        _cachedUser.avatar = avatar;
        _cachedUser.firstName = name;
        _cachedUser.rank = rank;
        // The voice is looked up from the avatar index; an index past the voice table falls back
        // to Female1 with a warning.
        _cachedUser.voice = OpponentDefinition.GetPlayerVoiceFromAvatarID(avatar);

        return _cachedUser;
    }
}
