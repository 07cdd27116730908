/*
 * Runs one match as an application state. OnBegin loads the arena additively and sets up the HUD,
 * audio, analytics and the tutorial flag. It then creates a TkdGameRunner, whose Ended callback
 * picks the next state. Scoreboard and Walkover go to ResultState, and any other outcome goes
 * Home. OnEnd destroys the runner, unloads the arena and clears its sounds.
 */
using Hello.ApplicationStateMachine;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The fight: loads the arena's scene beside the screens, plays its camera intro, sets up the HUD
/// and the arena's sounds and runs a TkdGameRunner, against the AI or the player matchmaking found.
/// The Scoreboard or a walkover leads to Result; leaving through the pause menu or a lost
/// connection leads Home.
/// </summary>
public class FightState : ApplicationState
{
    private ApplicationRunner runner;
    private FightSetup setup;
    private TkdGameRunner gameRunner;

    public FightState(ApplicationRunner runner, FightSetup setup)
    {
        this.runner = runner;
        this.setup = setup;
    }

    public override void OnBegin()
    {
        LocalPlayerStats stats = runner.session.localPlayerStats;
        // The scene name is the enum name, so Arena.Rio loads the scene "Rio". Additive mode keeps
        // the Boot scene and its runner loaded.
        SceneManager.LoadScene(setup.arena.ToString(), LoadSceneMode.Additive);
        ArenaRoot.loadedArenaRoot.PlayCameraIntroAnimation();

        ViewHud hud = runner.viewManager.AddToActiveViews<ViewHud>();
        // Player 0 is shown on the left. In multiplayer the local player may be number 1, and is
        // then shown on the right.
        hud.StartNewGame(setup.isTutorial, setup.localPlayer == 0 ? ViewHud.PlayerSide.LEFT : ViewHud.PlayerSide.RIGHT);
        hud.SetSkillLevel(stats.rank, setup.opponentRank);
        hud.BeginNewRound(0);

        // The AI opponent's voice comes from its definition. A networked opponent has no
        // definition, so their voice is taken from their avatar.
        OpponentDefinition.Voice opponentVoice = setup.opponent != null ? setup.opponent.voice : OpponentDefinition.GetPlayerVoiceFromAvatarID(setup.opponentAvatar);
        AudioInterface.FadeOutChannel(AudioHandler.CHANNEL_MENU_MUSIC);
        AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_AUDIO_EFFECTS, setup.arena);
        AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_VOICE, setup.localPlayer, stats.GetUserAvatarDefinition().voice);
        // Voices are set by player index. With localPlayer 1, the local voice goes to 1 and the
        // opponent's to 1 - 1 = 0.
        AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_VOICE, 1 - setup.localPlayer, opponentVoice);
        AudioInterface.GenericAction(setup.tournament != null ? AudioHandler.DEFINITION_SET_AMBIENCE_TO_TOURNAMENT : AudioHandler.DEFINITION_SET_AMBIENCE_TO_ARENA);
        AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_MUSIC, AudioHandler.DEFINITION_PLAY_INTRO_MUSIC, setup.arena);
        AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_AMBIENCE, AudioHandler.DEFINITION_PLAY_AMBIENCE, setup.arena);

        // The checks run in priority order: a networked match is Multi whatever the other flags
        // say, and first boot outranks tutorial.
        GameMode mode = setup.isMulti ? GameMode.Multi : setup.isFirstBoot ? GameMode.FirstBoot : setup.isTutorial ? GameMode.Tutorial : GameMode.Solo;
        GoogleAnalyticsTkd.MatchStart(setup.arena, mode);
        if (setup.isTutorial)
        {
            // The tutorial is marked as played when the fight begins, so leaving partway through
            // still counts.
            stats.hasPlayedTutorial = true;
            stats.Save();
        }

        gameRunner = new GameObject("TkdGameRunner").AddComponent<TkdGameRunner>();
        gameRunner.Ended = OnEnded;
        if (setup.isMulti)
        {
            gameRunner.StartMultiPlayer(runner.viewManager, setup.gameFound);
        }
        else
        {
            gameRunner.StartSinglePlayer(runner.viewManager, setup.opponent);
        }
    }

    private void OnEnded(TkdGameRunner.Outcome outcome)
    {
        switch (outcome)
        {
            case TkdGameRunner.Outcome.Scoreboard:
                runner.ChangeState(new ResultState(runner, setup, gameRunner.scores, false));
                break;
            case TkdGameRunner.Outcome.Walkover:
                // A walkover has no played scores, so a new pair of zeros is passed along with the
                // walkover flag.
                runner.ChangeState(new ResultState(runner, setup, new int[2], true));
                break;
            default:
                // Only networked matches record a leave. Leaving a single-player fight just
                // returns Home.
                if (setup.isMulti)
                {
                    RecordLeft(outcome == TkdGameRunner.Outcome.Quit);
                }
                runner.ChangeState(new HomeState(runner));
                break;
        }
    }

    /// <summary>
    /// Leaving a networked match forfeits it: a loss, given up to the service; a lost connection
    /// is counted as such.
    /// </summary>
    private void RecordLeft(bool quit)
    {
        LocalPlayerStats stats = runner.session.localPlayerStats;
        if (quit)
        {
            stats.lostMultiPlayer++;
            stats.playerForfietMultiplayerMatch = true;
            SingletonObject<ServiceClient2>.Instance.GiveUpCurrentGame();
        }
        else
        {
            // Any outcome other than Quit that gets here, such as a lost connection, is counted
            // here.
            stats.disconnectedMultiPlayer++;
            GoogleAnalyticsTkd.Disconnected("MultiPlayer");
        }
        stats.Save();
    }

    public override void OnEnd()
    {
        // OnEnd runs on every exit, so the runner is destroyed and the arena unloaded whatever the
        // outcome was.
        Object.Destroy(gameRunner.gameObject);
        ArenaRoot.Unload();
        AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_AUDIO_EFFECTS, AudioHandler.DEFINITION_NONE);
        AudioInterface.FadeOutChannel(AudioHandler.CHANNEL_AMBIENCE);
    }
}
