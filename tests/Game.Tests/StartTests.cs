/*
 * Checks the menu flow after boot against view trees made by ViewTree.Build, each built before
 * Screens.Boot or Screens.Build so the screens find them. Tests save a LocalPlayerStats first
 * where the flow should read it, drive screens with ViewTree.Click, TouchScreenKeyboard.opened and
 * EngineLoop.Step, then check runner.currentState, visible text, audio and what
 * LocalPlayerStats.Load returns. Every test sits in the "Engine" collection, so xUnit runs them
 * one at a time.
 */
using System;
using System.Collections.Generic;
using CalmefenSequences;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartTests : EngineTest
{
    /// <summary>
    /// The text component type paired with paths in the part lists below.
    /// </summary>
    private static readonly Type Text = typeof(tk2dTextMesh);

    private static string TextOf(View view, string name)
    {
        return view.GetElement<tk2dTextMesh>("*/" + name).text;
    }

    [Fact]
    public void BootLoadsTheProfileMutesWhatItSaysShowsTheLoadScreenAndGoesHome()
    {
        // Saved before boot so boot reads this profile; the paying flag then shows up as premium
        // on the session.
        new LocalPlayerStats { name = "Jin", hasTurnedOffMusic = true, isPayingUser = true }.Save();
        ViewLoad load = ViewTree.Build<ViewLoad>(("Loadingtxt", Text));

        ApplicationRunner runner = Screens.Boot();

        Assert.Equal(("Jin", true), (runner.session.localPlayerStats.name, runner.session.hasPremium));
        // After boot the load screen reads "Loading..." and is hidden again.
        Assert.Equal(("Loading...", false), (TextOf(load, "Loadingtxt"), load.gameObject.activeSelf));
        Assert.IsType<HomeState>(runner.currentState);
        AudioSource music = UnityEngine.Object.FindObjectOfType<AudioSource>();
        // The menu music plays muted because the saved profile turned music off.
        Assert.Equal(("music_Menu", true), (music.clip.name, music.mute));
    }

    [Fact]
    public void TheFirstBootGoesStraightIntoTheTutorialFight()
    {
        // With firstBoot set, boot skips Home and opens the pre-game screen, and the first-boot
        // flag is saved.
        ApplicationRunner runner = Screens.Build(firstBoot: true);

        Assert.IsType<PreGameState>(runner.currentState);
        ViewPreGame preGame = Resources.FindObjectsOfTypeAll<ViewPreGame>()[0];
        Assert.Equal("Min-jun", preGame.GetElement<tk2dTextMesh>("*/OpponentUsernameText").text);
        Assert.True(LocalPlayerStats.Load().hasPlayerFirstBoot);
    }

    [Fact]
    public void HomeShowsTheProfileAndItsButtonsLeadToTheirStates()
    {
        new LocalPlayerStats { name = "Jin", rank = 250 }.Save();
        List<(string, Type)> parts = new List<(string, Type)>
        {
            ("ButtonSolo", typeof(Button)), ("ButtonMulti", typeof(Button)), ("ButtonWWW", typeof(Button)), ("ButtonSelectCharacter", typeof(Button)),
            ("ButtonOptions", typeof(Button)), ("TextPlayerName", Text), ("TextVersion", Text), ("StoryAssets", null),
            ("SkillBeltRightNarrow", typeof(SkillBeltElement)), ("SkillBeltRightNarrow/RankText", Text),
            ("SkillBeltRightNarrow/TextRankNumber", Text), ("SkillBeltRightNarrow/RomanNumeralText", Text), ("SkillBeltRightNarrow/SlideOut", typeof(Animation)),
        };
        // One plain belt object per BeltCount, named by index.
        for (int i = 0; i < BeltInfo.BeltCount; i++)
        {
            parts.Add(("SkillBeltRightNarrow/Belt (" + i + ")", null));
        }
        ViewHome home = ViewTree.Build<ViewHome>(parts.ToArray());

        ApplicationRunner runner = Screens.Boot();

        // The rank number shows the saved 250, and belt 2 is shown for it.
        Assert.Equal(("Jin", "1.0", "250"), (TextOf(home, "TextPlayerName"), TextOf(home, "TextVersion"), TextOf(home, "TextRankNumber")));
        Assert.True(home.GetElement<Transform>("*/Belt (2)").gameObject.activeSelf);
        Assert.True(home.TransformStoryAssets.gameObject.activeSelf);
        foreach ((string button, Type state) in new[] { ("ButtonSolo", typeof(SoloState)), ("ButtonMulti", typeof(MultiState)),
            ("ButtonSelectCharacter", typeof(SelectCharacterState)), ("ButtonOptions", typeof(SettingsState)) })
        {
            // Each button is tried from a fresh HomeState, so one click's state change does not
            // carry into the next.
            runner.ChangeState(new HomeState(runner));
            ViewTree.Click(home, button);
            Assert.IsType(state, runner.currentState);
            Assert.False(home.gameObject.activeSelf);
        }
    }

    [Fact]
    public void APickIsSavedAndALockedCharacterIsOnlyOfferedForPurchase()
    {
        List<(string, Type)> parts = new List<(string, Type)>
        {
            ("ButtonBack", typeof(Button)), ("TextPlayerName", Text), ("BuyButton", typeof(StoreButton)),
            ("RattleChain", typeof(CalmefenSequencePlayer)), ("UnlockChain", typeof(CalmefenSequencePlayer)),
        };
        for (int i = 1; i <= 8; i++)
        {
            parts.Add(("Button" + i, typeof(Button)));
        }
        ViewSelectCharacter select = ViewTree.Build<ViewSelectCharacter>(parts.ToArray());
        ApplicationRunner runner = Screens.Boot();
        runner.ChangeState(new SelectCharacterState(runner));

        // Button6 is locked without premium: clicking it only shows the buy button.
        ViewTree.Click(select, "Button6");
        Assert.True(select.buyButton.gameObject.activeSelf);
        ViewTree.Click(select, "BuyButton");
        LocalPlayerStats stats = runner.session.localPlayerStats;
        // Pressing BuyButton with no purchase leaves avatar 0, no payment and no premium, and
        // input is enabled again.
        Assert.Equal((0, false, false, true), (stats.avatar, stats.isPayingUser, runner.session.hasPremium, select.inputEnabled));

        // Once premium is granted the same button picks the character, saving avatar 9 and hiding
        // the buy button.
        runner.session.hasPremium = true;
        ViewTree.Click(select, "Button6");
        Assert.Equal(9, LocalPlayerStats.Load().avatar);
        Assert.False(select.buyButton.gameObject.activeSelf);
    }

    [Fact]
    public void ANameTypedIsSavedAndACancelKeepsIt()
    {
        ApplicationRunner runner = Screens.Build();

        runner.ChangeState(new ChangeNameState(runner));
        // Typing a name and finishing the keyboard saves it on the next frame and returns Home.
        TouchScreenKeyboard.opened.text = "Jin";
        TouchScreenKeyboard.opened.done = true;
        EngineLoop.Step();
        Assert.Equal("Jin", LocalPlayerStats.Load().name);
        Assert.IsType<HomeState>(runner.currentState);

        runner.ChangeState(new ChangeNameState(runner));
        // Cancelling keeps the name saved before and still returns Home.
        TouchScreenKeyboard.opened.wasCanceled = true;
        EngineLoop.Step();
        Assert.Equal("Jin", runner.session.localPlayerStats.name);
        Assert.IsType<HomeState>(runner.currentState);
    }

    [Fact]
    public void SettingsSaveTheMusicToggleMuteTheMusicBusSaveTheRegionAndLeadToCredits()
    {
        ViewSettings settings = ViewTree.Build<ViewSettings>(("ButtonBack", typeof(Button)), ("ButtonCredits", typeof(Button)),
            ("ButtonSound", typeof(ToggleButton)), ("ButtonMusic", typeof(ToggleButton)), ("ButtonRecord", typeof(ToggleButton)),
            ("ButtonRegion", typeof(ToggleButton)), ("TextStats", Text));
        ViewSelectRegion regions = ViewTree.Build<ViewSelectRegion>(("RegionEurope", typeof(Button)));
        ViewCredits credits = ViewTree.Build<ViewCredits>(("ButtonBack", typeof(Button)), ("TextBody", Text));
        ApplicationRunner runner = Screens.Boot();
        AudioSource music = UnityEngine.Object.FindObjectOfType<AudioSource>();
        Assert.False(music.mute);
        runner.ChangeState(new SettingsState(runner));

        // Toggling music saves the choice and mutes the source at once.
        ViewTree.Click(settings, "ButtonMusic");
        Assert.True(LocalPlayerStats.Load().hasTurnedOffMusic);
        Assert.True(music.mute);

        // Region opens the region list; picking Europe saves it, closes the list and updates the
        // stats text, which shows zero solo and multi counts.
        ViewTree.Click(settings, "ButtonRegion");
        ViewTree.Click(regions, "RegionEurope");
        Assert.Equal("Europe", LocalPlayerStats.Load().viewSelectRegion);
        Assert.Equal(("Solo 0/0\nMulti 0/0\nRegion Europe", false), (settings.textStats.text, regions.gameObject.activeSelf));

        // Credits opens with a non-empty body, and its back button returns to settings.
        ViewTree.Click(settings, "ButtonCredits");
        Assert.IsType<CreditsState>(runner.currentState);
        Assert.False(string.IsNullOrEmpty(credits.GetElement<tk2dTextMesh>("*/TextBody").text));
        ViewTree.Click(credits, "ButtonBack");
        Assert.IsType<SettingsState>(runner.currentState);
    }
}
