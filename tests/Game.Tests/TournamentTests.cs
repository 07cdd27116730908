using System.Linq;
using Xunit;

[Collection("Engine")]
public class TournamentTests : EngineTest
{
    private readonly OpponentDefinition user = new LocalPlayerStats().GetUserAvatarDefinition();

    [Fact]
    public void TournamentIsWonMatchByMatchAcrossSaves()
    {
        Tournament tournament = Tournament.Load(Arena.Korea, user);
        Assert.False(tournament.isInProgress);
        tournament.CreateNewTournament(OpponentDatabase.Instance.GetRandomAndUser(Arena.Korea, 8, user));
        for (int depth = 2; depth >= 0; depth--)
        {
            string opponent = tournament.GetNextMatchOpponent().id;
            tournament.Save();
            tournament = Tournament.Load(Arena.Korea_Night, user);
            Assert.True(tournament.isInProgress);
            Assert.Equal((depth, opponent), (tournament.GetNextMatchDepth(), tournament.GetNextMatchOpponent().id));
            Assert.NotEqual("user", opponent);
            tournament.SetMatchWonByUserAndSimulateRest();
        }
        tournament.Save();
        tournament = Tournament.Load(Arena.Korea, user);
        Assert.True(tournament.isWon);
        Assert.False(tournament.isInProgress);
    }

    [Fact]
    public void RandomEntrantsPutTheUserFirstAndNoOneTwice()
    {
        OpponentDefinition[] entrants = OpponentDatabase.Instance.GetRandomAndUser(Arena.Iran, 8, user);
        Assert.Same(user, entrants[0]);
        Assert.Equal(8, entrants.Select(e => e.id).Distinct().Count());
        Assert.Null(OpponentDatabase.Instance.GetRandomAndUser(Arena.Iran, 9, user));
    }

    [Fact]
    public void ShippedOpponentsAreValidAndNameTheFiveAiConfigs()
    {
        OpponentDatabase database = OpponentDatabase.Instance;
        Assert.True(database.isValid());
        Assert.Equal(new[] { "Passive", "Easy", "Medium", "Hard", "Extreme" }, Enumerable.Range(1, 5).Select(database.difficultySetting.GetDifficultyName));
        Assert.Equal(4, database.Opponents.Count(o => o.isInDojan));
    }
}
