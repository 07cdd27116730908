using Hello.ApplicationStateMachine;
using UnityEngine;

/// <summary>
/// The Boot scene's root: holds what the states share and runs the current state every frame.
/// It stays through scene loads.
/// </summary>
public class ApplicationRunner : MonoBehaviour
{
    public ApplicationSession session;
    public ViewManager viewManager;
    public AudioHandler audioHandler;
    private ApplicationStateHandler<ApplicationState> stateHandler = new ApplicationStateHandler<ApplicationState>();

    public ApplicationState currentState
    {
        get { return stateHandler.currentState; }
    }

    public void ChangeState(ApplicationState state)
    {
        stateHandler.ChangeState(state);
    }

    /// <summary>
    /// The boot: the profile, the store, audio with the profile's mutes, ads, analytics, the lobby
    /// client in the profile's service mode and the views; then the loading screen.
    /// </summary>
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        LocalPlayerStats stats = LocalPlayerStats.Load();
        session = new ApplicationSession { localPlayerStats = stats, store = gameObject.AddComponent<TKDStore>(), hasPremium = stats.isPayingUser };
        Debug.Log("Profile: " + stats.name + ", avatar " + stats.avatar + ", skill " + stats.rank + ", premium " + session.hasPremium
            + ", music off " + stats.hasTurnedOffMusic + ", sound off " + stats.hasTurnedOffSoundEffects);

        audioHandler = new AudioHandler(Resources.Load<AudioMixer>("AudioMixer"), Resources.Load<AudioDatabase>("AudioDatabase"));
        SettingsState.ApplyMutes(stats);
        TkdAds.Init();
        // Nothing in the game asks for consent to ads, so the provider starts without it.
        Ads.Provider.Initialize(false);
        GoogleAnalyticsTkd.Boot(stats.isPayingUser);
        gameObject.AddComponent<ServiceClient2>().SetServiceModeFromString(stats.serviceClientMode);
        viewManager = gameObject.AddComponent<ViewManager>();
        ChangeState(new LoadState(this));
    }

    void Update()
    {
        stateHandler.Update();
    }
}
