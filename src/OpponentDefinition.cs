/*
 * Asset describing one fighter, used both for opponents and for the local player's definition
 * built at runtime, with a static table that maps avatar indexes to voices.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Database/OpponentDefinition", order = 1)]
public class OpponentDefinition : ScriptableObject
{
    public enum Voice
    {
        Female1, Female2, Female3,
        Male1, Male2
    };

    /// <summary>
    /// Indexed by avatar id in groups of four per pot, so avatar 5 gets Male1.
    /// </summary>
    static Voice[] idToVoice = new Voice[]
    {
        //Pot 1
        Voice.Female1,
        Voice.Male1,
        Voice.Female2,
        Voice.Male2,

        //Pot 2
        Voice.Female1, //Zahra
        Voice.Male1, //Igor
        Voice.Female2, //Gigi
        Voice.Male2, //Rogi

        //Pot 3
        Voice.Female3, //Game Guy
        Voice.Male2, //James
        Voice.Female2, //Zoe
        Voice.Male1, //Alex

        //Pot 4
        Voice.Female2, //Dynamite
        Voice.Male2, //Leper Stu
        Voice.Female1, //Eda
        Voice.Male2 //GoGo
    };

    public string firstName; //this should never be null

    public float difficulty;

    public TextAsset specificAiBehavior;

    public float difficultyRandomChange;

    public int avatar;
    public string country;
    public string flavour;

    public Voice voice;

    public string[] idles;

    public bool isInDojan;

    public bool isUser;
    public int rank;

    /// <summary>
    /// The database's duplicate check compares this value, and every user entry shares the id
    /// "user".
    /// </summary>
    public string id
    {
        get
        {
            return isUser ? "user" : firstName;
        }
    }

    /// <summary>
    /// Ids at or past the end of the table get Female1 and a warning instead of an index error.
    /// </summary>
    public static Voice GetPlayerVoiceFromAvatarID(int id)
    {
        if (id >= idToVoice.Length)
        {
            Debug.LogWarning("Warning, no voice for player avatar id " + id);
            return OpponentDefinition.Voice.Female1;
        }
        return idToVoice[id];
    }
}
