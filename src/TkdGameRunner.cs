using System;
using System.Collections.Generic;
using System.Net;
using tkd;
using tkd.net2;
using tkd_ai_player;
using UnityEngine;

/// <summary>
/// The fight driver: runs one tkd_game.Game every frame with the engine's delta time and the local
/// player's input from ViewHud's controls, and shows what the simulation confirms on the HUD, the
/// arena and the audio. The pause button opens ViewPause; in multiplayer a stalling connection
/// shows on the HUD and a failed one opens ViewDisconnected. Ended hears once how the fight ended.
/// </summary>
public class TkdGameRunner : MonoBehaviour
{
    public enum Outcome
    {
        /// <summary>
        /// The match reached the Scoreboard: scores holds the result.
        /// </summary>
        Scoreboard,
        /// <summary>
        /// The player left through the pause menu.
        /// </summary>
        Quit,
        /// <summary>
        /// The local connection failed or was lost.
        /// </summary>
        Disconnected,
        /// <summary>
        /// The opponent's connection was lost and the player gave up waiting.
        /// </summary>
        Walkover,
    }

    /// <summary>
    /// Seconds the arena's camera intro plays before the local player asks for the countdown.
    /// </summary>
    public const float INTRO_SECONDS = 3f;

    /// <summary>
    /// Seconds the referee's final call stays before Ended, while the game runs on so that a
    /// networked peer receives the last inputs.
    /// </summary>
    public const float END_SECONDS = 2f;

    /// <summary>
    /// Seconds of stalling after which the connection counts as lost.
    /// </summary>
    public const float LOST_SECONDS = 10f;

    private const int FIVE_SECONDS_LEFT = 5 * GameRunner.SIMULATION_FPS;

    public tkd_game.Game game { get; private set; }

    public Action<Outcome> Ended;

    /// <summary>
    /// The two players' scores once the Scoreboard is reached, by player index.
    /// </summary>
    public int[] scores { get; private set; }

    private ViewManager viewManager;
    private ViewHud hud;
    private float introLeft = INTRO_SECONDS;
    private float endLeft = END_SECONDS;
    private float stalled;
    private bool paused;
    private bool stopped;
    private SimulationPhase phase = SimulationPhase.Loading;

    /// <summary>
    /// Against the AI described by opponent: its own behaviour if it has one, else the preset its
    /// difficulty (give or take its random change) names.
    /// </summary>
    public void StartSinglePlayer(ViewManager viewManager, OpponentDefinition opponent)
    {
        BrainConfigSerializer.Deserialize = AvatarBrainConfigLoader.GetBrainConfig;
        string ai = opponent.specificAiBehavior != null ? opponent.specificAiBehavior.name
            : OpponentDatabase.Instance.difficultySetting.GetDifficultyName((int)Math.Round(opponent.difficulty
                + UnityEngine.Random.Range(-opponent.difficultyRandomChange, opponent.difficultyRandomChange)));
        Begin(viewManager, new tkd_game.GameConfig { mode = tkd_game.GameConfig.Mode.SinglePlayer, aiConfigFile = ai },
            Guid.Empty, Guid.Empty, null, null, 0);
    }

    /// <summary>
    /// Against the player matchmaking found, through the relay it names.
    /// </summary>
    public void StartMultiPlayer(ViewManager viewManager, ServiceMatchmaking.GameFound found)
    {
        Begin(viewManager, new tkd_game.GameConfig { mode = tkd_game.GameConfig.Mode.MultiPlayer }, found.LocalPeerId, found.RemotePeerId,
            new IPEndPoint(IPAddress.Any, 0), SingletonObject<ServiceClient2>.Instance.ParseServerEndPoint(found.LobbyGameRunning.PublicEndPoint),
            found.LocalPlayerNumber);
    }

    private void Begin(ViewManager viewManager, tkd_game.GameConfig config, Guid localId, Guid remoteId,
        IPEndPoint localAddress, IPEndPoint serverEndPoint, int localPlayer)
    {
        this.viewManager = viewManager;
        config.repository = new TkdUnityRepository();
        game = new tkd_game.Game(config, localId, remoteId, localAddress, serverEndPoint, localPlayer);
        game.StateConfirmedCallback = OnStateConfirmed;
        hud = viewManager.AddToActiveViews<ViewHud>();
        hud.buttonPause.Click = Pause;
    }

    private void Update()
    {
        if (game == null || stopped)
        {
            return;
        }
        introLeft -= Time.deltaTime;
        if (!paused || game.IsNetworkedGame)
        {
            game.Update(Time.deltaTime, ReadInput());
        }
        if (game.IsNetworkedGame)
        {
            CheckConnection();
        }
        if (!stopped && scores != null && (endLeft -= Time.deltaTime) <= 0)
        {
            Stop(Outcome.Scoreboard);
        }
    }

    private void OnDestroy()
    {
        if (game != null)
        {
            game.Dispose();
        }
    }

    /// <summary>
    /// The held controls. Input2's forward and backward are screen directions, right and left:
    /// the simulation turns them round for the player on the right.
    /// </summary>
    private Input2 ReadInput()
    {
        Input2 input = new Input2();
        input.Action = introLeft <= 0 ? Input2.ACTION_GOTO_COUNTDOWN : Input2.ACTION_NONE;
        if (paused)
        {
            return input;
        }
        input.ButtonForward = hud.buttonRight.IsTouchDown;
        input.ButtonBackward = hud.buttonLeft.IsTouchDown;
        input.ButtonBlock = hud.buttonBlock.IsTouchDown;
        input.ButtonLow = hud.buttonAttackLow.IsTouchDown;
        input.ButtonHigh = hud.buttonAttackHigh.IsTouchDown;
        input.ButtonPower = hud.buttonFocus.IsTouchDown;
        return input;
    }

    private unsafe void OnStateConfirmed(World w)
    {
        State.Arena* arena = w.Arena();
        if (w.State->PhaseSimulated != phase)
        {
            phase = w.State->PhaseSimulated;
            OnPhase(w);
        }
        for (int i = 0; i < arena->EventCount; i++)
        {
            OnEvent(w, *w.Event(i));
        }
        if (phase != SimulationPhase.Arena)
        {
            return;
        }
        hud.textTime.text = Math.Ceiling(Math.Max(0, ArenaSim.ARENA_FRAMES - arena->Frame) / (double)GameRunner.SIMULATION_FPS).ToString();
        if (arena->Frame == ArenaSim.ARENA_FRAMES - FIVE_SECONDS_LEFT)
        {
            hud.animationFiveSecondsLeft.PlayFromStart();
            AudioInterface.PlaySound(AudioHandler.GUI_ROUND_END_COUNTDOWN);
        }
        for (int p = 0; p < 2; p++)
        {
            float stamina = w.Player(p)->StaminaMax > 0 ? w.Player(p)->Stamina / (float)w.Player(p)->StaminaMax : 0;
            hud.GetElement(p == 0 ? ViewHud.Element.StatusBarPlayer0 : ViewHud.Element.StatusBarPlayer1).localScale = new Vector3(stamina, 1, 1);
        }
    }

    /// <summary>
    /// The referee's calls: ready (junbi) at each countdown, begin (sijak) as a round starts, stop
    /// (kooman) as it ends, and at the end the winner, red (hong) for the local player or blue
    /// (chong) for the opponent.
    /// </summary>
    private unsafe void OnPhase(World w)
    {
        switch (phase)
        {
            case SimulationPhase.Countdown:
                hud.BeginNewRound(w.Arena()->Round);
                Call(hud.animationJunbi, hud.SoundJunbi);
                hud.animationCountDown.PlayFromStart();
                break;
            case SimulationPhase.Arena:
                Call(hud.animationSijak, hud.SoundSijak);
                break;
            case SimulationPhase.Idle:
                Call(hud.animationKooman, hud.SoundKooman);
                AudioInterface.PlaySound(AudioHandler.GUI_ROUND_END);
                break;
            case SimulationPhase.Scoreboard:
                scores = new[] { w.Player(0)->Score, w.Player(1)->Score };
                hud.inputEnabled = false;
                int local = game.LocalPlayerIndex;
                if (scores[local] > scores[1 - local])
                {
                    Call(hud.animationHong, hud.SoundHong);
                }
                else
                {
                    Call(hud.animationChong, hud.SoundChong);
                }
                AudioInterface.PlaySound(AudioHandler.GUI_MATCH_END);
                break;
        }
    }

    private static void Call(CalmefenSequences.CalmefenSequencePlayer animation, AudioSetting sound)
    {
        animation.PlayFromStart();
        AudioInterface.PlaySound(sound);
    }

    private static readonly Dictionary<State.Arena.EventType, string> eventSounds = new Dictionary<State.Arena.EventType, string>
    {
        { State.Arena.EventType.AttackStarted, AudioHandler.FX_SWING },
        { State.Arena.EventType.HitBlocked, AudioHandler.FX_BLOCK },
        { State.Arena.EventType.HitBlockedSuccess, AudioHandler.FX_BLOCK_SUCCESS },
        { State.Arena.EventType.HitBlockedFail, AudioHandler.FX_BLOCK_FAIL },
        { State.Arena.EventType.FocusStarted, AudioHandler.FX_FOCUS_CHARGE },
        { State.Arena.EventType.FocusAttacks, AudioHandler.FX_FOCUS_ACTIVATE },
    };

    /// <summary>
    /// Each event's sound; the fighters' voices on attacking and on being hit; a flash of the
    /// arena's screen effect on a hit; the golden point's call.
    /// </summary>
    private void OnEvent(World w, State.Arena.Event e)
    {
        string sound;
        if (eventSounds.TryGetValue(e.EventType, out sound))
        {
            AudioInterface.PlaySound(sound);
        }
        switch (e.EventType)
        {
            case State.Arena.EventType.AttackStarted:
                AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_VO, AudioHandler.DEFINITION_PLAY_VOICE, e.Player, "vo_Attack_{0}", 30);
                break;
            case State.Arena.EventType.AttackHit:
                AudioInterface.PlaySound(ArenaSim.GetPlayingMove(w, e.Player).button == MoveButton.High ? AudioHandler.FX_ATK_HIGH : AudioHandler.FX_ATK_LOW);
                ArenaRoot.loadedArenaRoot.TriggerScreenEffect();
                break;
            case State.Arena.EventType.Hit:
                AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_VO, AudioHandler.DEFINITION_PLAY_VOICE, e.Player, "vo_Hurt_{0}");
                break;
            case State.Arena.EventType.GoldenPointStarted:
                hud.animationGoldenPoint.PlayFromStart();
                break;
        }
    }

    /// <summary>
    /// Single player stops while paused; a networked match goes on with the controls let go, and
    /// leaving it is asked again (ViewDialog), as it counts as a loss.
    /// </summary>
    private void Pause()
    {
        paused = true;
        hud.inputEnabled = false;
        ViewPause view = viewManager.AddToActiveViews<ViewPause>();
        view.SetText(game.IsNetworkedGame);
        view.buttonResume.Click = () =>
        {
            viewManager.RemoveFromActiveViews<ViewPause>();
            hud.inputEnabled = true;
            paused = false;
        };
        view.buttonHome.Click = () =>
        {
            if (!game.IsNetworkedGame)
            {
                Stop(Outcome.Quit);
                return;
            }
            viewManager.AddToActiveViews<ViewDialog>().ShowLocalized(viewManager, "viewpause.forfeit.title", "viewpause.forfeit.body", "ok", "viewpause.resume",
                result =>
                {
                    if (result == ViewDialog.DialogResult.Ok)
                    {
                        Stop(Outcome.Quit);
                    }
                });
        };
    }

    /// <summary>
    /// A stall shows on the HUD, saying whose connection has the problem; a failed connection, or
    /// a stall longer than LOST_SECONDS, stops the fight behind ViewDisconnected. A lost opponent is
    /// a walkover.
    /// </summary>
    private void CheckConnection()
    {
        NetGameStatus status = game.NetworkStatus;
        if (status == NetGameStatus.StartFailed || status == NetGameStatus.ConnectingFailed || status == NetGameStatus.HandshakeFailed)
        {
            Disconnect(viewManager.AddToActiveViews<ViewDisconnected>().SetState(status), Outcome.Disconnected);
            return;
        }
        hud.SetConnectionUnstable(game.Stalling, !game.StallingSelf);
        stalled = game.Stalling ? stalled + Time.deltaTime : 0;
        if (stalled > LOST_SECONDS || status == NetGameStatus.Disconnected)
        {
            Disconnect(viewManager.AddToActiveViews<ViewDisconnected>().SetState(ViewDisconnected.ConnectionState.ConnectionLost),
                game.StallingSelf || status == NetGameStatus.Disconnected ? Outcome.Disconnected : Outcome.Walkover);
        }
    }

    private void Disconnect(ViewDisconnected view, Outcome outcome)
    {
        stopped = true;
        hud.inputEnabled = false;
        view.buttonOK.Click = () =>
        {
            viewManager.RemoveFromActiveViews<ViewDisconnected>();
            Stop(outcome);
        };
    }

    private void Stop(Outcome outcome)
    {
        stopped = true;
        if (paused)
        {
            viewManager.RemoveFromActiveViews<ViewPause>();
        }
        hud.SetConnectionUnstable(false, false);
        viewManager.RemoveFromActiveViews<ViewHud>();
        Ended(outcome);
    }
}
