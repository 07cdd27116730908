using System;
using System.Collections.Generic;
using System.Linq;
using CalmefenSequences;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// What the Boot scene and the arena scenes would hold for the fight flows: the runner, each
/// screen of Home, Solo, Multi, PreGame, Fight, Result, the belt ceremony and name entry, with their popups,
/// built with the parts it looks up (ViewTree), and every arena's scene with its ArenaRoot. The HUD's
/// controls sit side by side under its camera, for touches.
/// </summary>
public static class Screens
{
    private static readonly Type Text = typeof(tk2dTextMesh), Sequence = typeof(CalmefenSequencePlayer), Button = typeof(Button);

    /// <summary>
    /// The screens, then the runner booted on them (Boot).
    /// </summary>
    public static ApplicationRunner Build(bool firstBoot = false)
    {
        foreach (Arena arena in Enum.GetValues(typeof(Arena)))
        {
            SceneManager.scenes[arena.ToString()] = BuildArena;
        }

        ViewTree.Build<ViewHome>(All(Button, "ButtonSolo", "ButtonMulti", "ButtonWWW", "ButtonSelectCharacter", "ButtonOptions")
            .Concat(All(Text, "TextPlayerName", "TextVersion")).Concat(All(null, "StoryAssets")).Concat(Belt("SkillBeltRightNarrow")).ToArray());
        ViewSelectTournament stages = ViewTree.Build<ViewSelectTournament>(All(Button, "ButtonBack", "Button1", "Button2").Concat(All(typeof(TournamentButton), "Button3")).ToArray());
        (string, Type)[] arenaPicker = All(Button, "ButtonBack").Concat(All(typeof(ArenaButton), "Button1", "Button2", "Button3", "Button4")).ToArray();
        ViewSelectTournament1 tournament1 = ViewTree.Build<ViewSelectTournament1>(arenaPicker);
        ViewTree.Build<ViewSelectTournament2>(arenaPicker);
        Arena[] arenas = { Arena.Iran, Arena.Mexico, Arena.Korea, Arena.Manchester };
        for (int i = 0; i < arenas.Length; i++)
        {
            ((ArenaButton)tournament1.buttonsSelect[i]).arena = arenas[i];
        }
        // Tournament 2 and the last arena of tournament 1 are locked (no unlock animation).
        foreach (LockButton button in new[] { stages.buttonsSelect[2], tournament1.buttonsSelect[3] })
        {
            button.rattleLockAnimation = button.gameObject.AddComponent<CalmefenSequencePlayer>();
        }
        ViewTree.Build<ViewSelectDojanOpponent>(All(Button, "ButtonBack", "ButtonOpponent1", "ButtonOpponent2", "ButtonOpponent3", "ButtonOpponent4")
            .Concat(All(Text, "ButtonOpponent2/AnimatedSprite1/trainingText", "ButtonOpponent3/AnimatedSprite1/trainingText", "ButtonOpponent4/AnimatedSprite1/trainingText")).ToArray());
        ViewTree.Build<ViewPreGame>(Belt("SkillBeltLeftNarrow").Concat(Belt("SkillBeltRightNarrow"))
            .Concat(All(Text, "TitleText", "StatusMessageText", "OpponentUsernameText", "PlayerUsernameText"))
            .Concat(All(typeof(tk2dSpriteAnimator), "AnimatedLoadingSprite", "VSAnimated")).Concat(All(Button, "ButtonBack")).Concat(All(null, "PlayerRankBoxRed")).ToArray());
        ViewTree.Build<ViewPreGameBackground>(All(typeof(TkdAvatarNew), "AvatarMesh0", "AvatarMesh1", "AIMeshOpponent")
            .Concat(All(Sequence, "# Sequences #/BringInPlayer", "# Sequences #/BringInOpponent")).ToArray());
        BuildHud();
        ViewTree.Build<ViewPause>(All(Button, "ButtonResume", "ButtonHome").Concat(All(Text, "AnchorUpperCenter/Text", "ButtonResume/Text")).ToArray());
        ViewTree.Build<ViewResult>(All(Button, "ButtonOK", "ButtonOKDojang", "ButtonHome", "ButtonEmojiTongue", "ButtonEmojiLaugh", "ButtonEmojiSmiley")
            .Concat(All(Sequence, "ResultLose", "ResultWin")).Concat(All(Text, "Player0/GameScore", "Player1/GameScore", "YouWin/ScoreBoard/TitleSpace/Text"))
            .Concat(Belt("SkillBeltRightNarrow")).ToArray());
        ViewTree.Build<ViewChangeName>(All(Button, "ButtonSubmitName").Concat(All(Text, "TextPlayerName", "TextStatus")).Concat(All(null, "CreateUsername")).ToArray());
        ViewTree.Build<ViewDisconnected>(All(Button, "ButtonOK").Concat(All(Text, "ButtonOK/Label", "AnchorUpperCenter/Text")).ToArray());
        ViewTree.Build<ViewSelectRegion>(All(Button, "RegionEurope"));
        ViewTree.Build<ViewChooseBuyGameOrAdsPopup>(All(Button, "ButtonAds", "ButtonBuy", "ButtonBack").Concat(All(Text, "TextTitle", "TextPrice", "TextBread", "TextAds")).ToArray());
        (string, Type)[] popup = All(Button, "ButtonOk").Concat(All(Text, "ButtonOk/Label", "TextTitle", "TextBread")).ToArray();
        ViewTree.Build<ViewStoryPopup>(popup);
        ViewTree.Build<ViewNoMoreAds>(popup);
        ViewTree.Build<ViewErrorPopup>(popup);
        ViewTree.Build<ViewBoughtTheGame>(popup.Concat(All(null, "ChestMoveOut")).ToArray());
        ViewTree.Build<ViewDialog>(All(Button, "ButtonOk", "ButtonCancel").Concat(All(Text, "TextOk", "TextCancel", "TextTitle", "TextBody")).ToArray());
        ViewTree.Build<ViewBeltCeremony>(All(Button, "ButtonBoard").Concat(All(Sequence, "# Sequences #/BoardBreak")).Concat(All(Text, "TextHeader", "TextBody")).ToArray());
        ViewTree.Build<ViewBeltCeremonySecondPart>(All(null, Enumerable.Range(0, BeltInfo.BeltCount).Select(i => "NiceBelt" + i).ToArray()));
        return Boot(firstBoot);
    }

    /// <summary>
    /// The runner, booted (one frame) and at Home; on a first boot, in the tutorial fight's PreGame.
    /// </summary>
    public static ApplicationRunner Boot(bool firstBoot = false)
    {
        if (!firstBoot)
        {
            LocalPlayerStats stats = LocalPlayerStats.Load();
            stats.hasPlayerFirstBoot = true;
            stats.Save();
        }
        ApplicationRunner runner = new GameObject("ApplicationRunner").AddComponent<ApplicationRunner>();
        EngineLoop.Step();
        return runner;
    }

    /// <summary>
    /// The HUD's controls in a row along y = 50, 100 apart, each the width of 80.
    /// </summary>
    private static void BuildHud()
    {
        string[] controls = { "ButtonBlock", "ButtonRight", "ButtonLeft", "ButtonAttackHigh", "ButtonAttackLow", "ButtonFocus" };
        ViewHud hud = ViewTree.Build<ViewHud>(Belt("SkillBeltLeftWide").Concat(Belt("SkillBeltRightWide"))
            .Concat(All(typeof(PlayerHud), "Player0", "Player1")).Concat(All(typeof(tk2dSlicedSprite), "Player0/StaminaBarCurrentAmount", "Player1/StaminaBarCurrentAmount"))
            .Concat(All(Text, "Time", "TextDebug", "Round", "RoundTitle", "TextCountDown", "TextGoldenPoint", "ConnectionUnstableTxt")).Concat(All(typeof(tk2dSprite), "round1"))
            .Concat(All(Sequence, "FiveSecondsLeft", "GoldenPoint", "CountDown", "Chong", "Hong", "Sijak", "Junbi", "Kooman"))
            .Concat(All(Button, "ButtonPause", "ButtonWin")).Concat(All(null, "ConnectionUnstable")).Concat(All(typeof(HoverButton), controls)).ToArray());
        hud.gameObject.AddComponent<Camera>();
        for (int i = 0; i < controls.Length; i++)
        {
            HoverButton control = hud.GetElement<HoverButton>("*/" + controls[i]);
            control.transform.localPosition = new Vector3(100 * i, 50);
            control.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(80, 80);
        }
    }

    private static void BuildArena()
    {
        GameObject root = new GameObject("Arena");
        root.SetActive(false);
        foreach ((string name, Type component) in new[] { ("Camera_MAIN", typeof(Camera)), ("Camera_FX", typeof(Camera)), ("MenuCamera", typeof(Camera)), ("Camera_GROUP", typeof(Animator)) })
        {
            GameObject part = new GameObject(name);
            part.transform.parent = root.transform;
            part.AddComponent(component);
        }
        root.transform.Find("Camera_MAIN").gameObject.AddComponent<AnimateAmplifyColors>();
        root.AddComponent<ArenaRoot>();
        root.SetActive(true);
    }

    /// <summary>
    /// A skill belt's parts: its nine belts, the name ("Wide") or rank texts, and else the slip and
    /// the splats.
    /// </summary>
    private static IEnumerable<(string, Type)> Belt(string name)
    {
        List<(string, Type)> parts = new List<(string, Type)> { (name, typeof(SkillBeltElement)), (name + "/RomanNumeralText", Text), (name + "/Name", Text),
            (name + "/RankText", Text), (name + "/TextRankNumber", Text), (name + "/SlideOut", typeof(Animation)), (name + "/SlideOutText", Text) };
        parts.AddRange(All(null, Enumerable.Range(0, BeltInfo.BeltCount).Select(i => name + "/Belt (" + i + ")").ToArray()));
        for (int i = 0; i < 3; i++)
        {
            parts.AddRange(All(Sequence, name + "/SplatEffect" + i + "/In", name + "/SplatEffect" + i + "/Out"));
            parts.Add((name + "/SplatEffect" + i, typeof(SplatEffect)));
        }
        return parts;
    }

    private static (string, Type)[] All(Type component, params string[] paths)
    {
        return paths.Select(path => (path, component)).ToArray();
    }
}
