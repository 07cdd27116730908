/*
 * Asset holding five difficulty scripts and mapping a level to the name of one of them.
 */
using UnityEngine;
using Hello;

[CreateAssetMenu(menuName = "Database/OpponentDifficulty", order = 1)]
public class OpponentDifficulty : ScriptableObject
{
    public TextAsset passive;
    public TextAsset easy;
    public TextAsset medium;
    public TextAsset hard;
    public TextAsset extreme;

    /// <summary>
    /// Levels 1 to 5 map to passive, easy, medium, hard and extreme. Anything below 1 returns easy
    /// and anything above 5 returns extreme, so 0 gives easy while 1 gives passive.
    /// </summary>
    public string GetDifficultyName(int value)
    {
        if (value < 1)
        {
            return easy.name;
        }

        if (value > 5)
        {
            return extreme.name;
        }

        switch (value)
        {
            case 1:
                return passive.name;
            case 2:
                return easy.name;
            case 3:
                return medium.name;
            case 4:
                return hard.name;
            case 5:
                return extreme.name;
            default:
                return medium.name;
        }
    }
}
