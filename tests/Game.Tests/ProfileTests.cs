using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ProfileTests : EngineTest
{
    [Fact]
    public void ProfileIsSavedToPlayerPrefsAndLoadedBack()
    {
        LocalPlayerStats stats = LocalPlayerStats.Load();
        // A fresh profile starts with the name "Player".
        Assert.Equal("Player", stats.name);
        stats.name = "Kim";
        stats.rank = 420;
        stats.wonSinglePlayer = 3;
        stats.lostSinglePlayer = 1;
        stats.Unlock(Arena.Mexico, true);
        stats.SetWonTournament(2, true);
        stats.IncreaseKeys(5);
        stats.Save();

        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        LocalPlayerStats loaded = LocalPlayerStats.Load();
        // Played counts 3 won plus 1 lost. Keys start at 0, so IncreaseKeys(5) gives 5.
        Assert.Equal(("Kim", 420, 4, 5), (loaded.name, loaded.rank, loaded.playedSinglePlayer, loaded.keys));
        Assert.True(loaded.GetIsArenaUnlocked(Arena.Mexico));
        Assert.False(loaded.GetIsArenaUnlocked(Arena.Korea));
        Assert.Equal((false, true), (loaded.GetWonTournament(1), loaded.GetWonTournament(2)));
    }

    [Fact]
    public void OldTournamentWinsAreUpgradedAndResaved()
    {
        // This is the old format with per-arena flags. wonKorea carries over to tournament 1.
        PlayerPrefs.SetString("PlayerInfo", "{\"name\":\"Kim\",\"wonKorea\":true,\"wonTanzania\":false}");
        LocalPlayerStats stats = LocalPlayerStats.Load();
        Assert.Equal((true, false), (stats.GetWonTournament(1), stats.GetWonTournament(2)));
        // Load itself resaves the upgraded profile, without a call to Save.
        string saved = PlayerPrefs.GetString("PlayerInfo");
        Assert.DoesNotContain("wonKorea", saved);
        Assert.Contains("\"wonTournament1\":true", saved);
    }

    [Fact]
    public void DecodedOpponentIsCountedAndJudgedForJoining()
    {
        NameIdSerializer opponent = new NameIdSerializer();
        // The format is "id::name". Opponents are counted under the part before "::".
        Assert.True(opponent.Decode("123456::Kim"));
        Assert.Equal("Kim", opponent.playerName);
        LocalPlayerStats stats = LocalPlayerStats.Load();
        stats.increasePlayedMatchesWithOpponent(opponent);
        stats.increasePlayedMatchesWithOpponent(opponent);
        stats.Save();
        // Two increments give a count of 2.
        Assert.Contains("\"opponents\":{\"123456\":2}", PlayerPrefs.GetString("PlayerInfo"));
        // After two matches the opponent is refused unless hasPremium is set.
        Assert.False(stats.isAllowedToJoin(opponent, new ApplicationSession { localPlayerStats = stats }));
        Assert.True(stats.isAllowedToJoin(opponent, new ApplicationSession { localPlayerStats = stats, hasPremium = true }));
    }

    [Fact]
    public void IdentityHashesAreTheSameInEveryRun()
    {
        NameIdSerializer opponent = new NameIdSerializer();
        opponent.Decode("abc::Kim");
        // The hash values are pinned, so any change to the hashing shows up here.
        Assert.Equal(440920331, opponent.deviceIdHash);
        // deviceId is set so the generated id doesn't depend on the machine running the test.
        PlayerPrefs.SetInt("deviceId", 7);
        NameIdSerializer self = new NameIdSerializer();
        self.GenerateForThisDevice("Lee");
        Assert.Equal("-502888388::Lee", self.data);
    }

    [Fact]
    public void SkillGivesBeltsWithBlackBeltDegrees()
    {
        // -50 and 99 give belt 0, 100 gives 1 and 500 gives 5. 800 and 5000 both give 8.
        Assert.Equal(new[] { 0, 0, 1, 5, 8, 8 }, new[] { -50, 99, 100, 500, 800, 5000 }.Select(BeltInfo.GetBelt));
        // Belt 4 gets no numeral. Belt 5 starts at "I".
        Assert.Equal(("", "I", "II"), (BeltInfo.GetRomanNumeral(4), BeltInfo.GetRomanNumeral(5), BeltInfo.GetRomanNumeral(6)));
        // The boundary returned is the one in the direction of travel: 150 toward 180 gives 200,
        // and 150 toward 120 gives 100.
        Assert.Equal((200, 100), (BeltInfo.GetApproachingBeltBoundry(150, 180), BeltInfo.GetApproachingBeltBoundry(150, 120)));
    }
}
