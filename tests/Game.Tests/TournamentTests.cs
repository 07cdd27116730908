/*
 * Checks the opponent database: random entrants for an arena, and the shipped data with its five
 * difficulty names.
 */
using System.Linq;
using Xunit;

[Collection("Engine")]
public class TournamentTests : EngineTest
{
    private readonly OpponentDefinition user = new LocalPlayerStats().GetUserAvatarDefinition();

    [Fact]
    public void RandomEntrantsPutTheUserFirstAndNoOneTwice()
    {
        // Eight Iran entrants put the user first with eight distinct ids, nine returns null, and
        // every non-user Rio entrant has country Brazil.
        OpponentDefinition[] entrants = OpponentDatabase.Instance.GetRandomAndUser(Arena.Iran, 8, user);
        Assert.Same(user, entrants[0]);
        Assert.Equal(8, entrants.Select(e => e.id).Distinct().Count());
        Assert.Null(OpponentDatabase.Instance.GetRandomAndUser(Arena.Iran, 9, user));
        Assert.All(OpponentDatabase.Instance.GetRandomAndUser(Arena.Rio, 8, user).Skip(1), o => Assert.Equal("Brazil", o.country));
    }

    [Fact]
    public void ShippedOpponentsAreValidAndNameTheFiveAiConfigs()
    {
        OpponentDatabase database = OpponentDatabase.Instance;
        // The shipped data validates, difficulties 1 to 5 carry these names in order, and four
        // opponents are in the dojan.
        Assert.True(database.isValid());
        Assert.Equal(new[] { "Passive", "Easy", "Medium", "Hard", "Extreme" }, Enumerable.Range(1, 5).Select(database.difficultySetting.GetDifficultyName));
        Assert.Equal(4, database.Opponents.Count(o => o.isInDojan));
    }
}
