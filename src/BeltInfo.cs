/// <summary>
/// Skill (the player's rank number) to belt: every 100 points of skill is one belt up, from belt 0
/// (white) at 0 to black belt (5) at 500 and its degrees above, up to the last belt.
/// </summary>
public static class BeltInfo
{
    public const int BeltCount = 9;
    private const int SkillPerBelt = 100;
    private const int BlackBelt = 5;

    private static readonly string[] romanNumerals = { "I", "II", "III", "IV" };

    public static int GetBelt(int skill)
    {
        int belt = skill / SkillPerBelt;
        return belt < 0 ? 0 : (belt >= BeltCount ? BeltCount - 1 : belt);
    }

    /// <summary>
    /// The degree of a black belt ("I" for the first), "" for the coloured belts.
    /// </summary>
    public static string GetRomanNumeral(int belt)
    {
        return belt < BlackBelt || belt >= BeltCount ? "" : romanNumerals[belt - BlackBelt];
    }

    /// <summary>
    /// The skill at the belt border the change heads for: the next belt's start when the skill
    /// rises, the current belt's start when it falls.
    /// </summary>
    public static int GetApproachingBeltBoundry(int oldSkill, int newSkill)
    {
        int belt = GetBelt(oldSkill);
        if (newSkill > oldSkill && belt < BeltCount - 1)
        {
            belt++;
        }
        return belt * SkillPerBelt;
    }
}
