using System;
using System.IO;
using System.Runtime.Loader;
using NorteNor;
using UnityEngine;

// One device of the lobby tests: the game's ServiceClient2 on the engine stand-in, with what its screens would
// show. Load puts the game, the engine stand-in and this class into an AssemblyLoadContext of their own, so that
// each device has its own statics (the singleton, the callback stacks, the engine loop), as on a phone of its own;
// the test reaches it as dynamic.
public class LobbyDevice
{
    public readonly ServiceClient2 Client = new GameObject("ServiceClient2").AddComponent<ServiceClient2>();

    public string SignInError;

    public News[] News;

    public Notice[] Notices;

    public StatisticsListing Statistics;

    public string LobbyChat;

    public ServiceMatchmaking Matchmaking;

    public ServiceMatchmaking.Result Result;

    public ServiceMatchmaking.Result SecondResult;

    public LobbyDevice()
    {
        ServiceClient2.NewsUpdate.Push(typeof(LobbyDevice), n => News = n);
        ServiceClient2.NoticeUpdate.Push(typeof(LobbyDevice), n => Notices = n);
        ServiceClient2.StatisticsUpdate.Push(typeof(LobbyDevice), s => Statistics = s);
        ServiceClient2.LobbyChatMessage.Push(typeof(LobbyDevice), m => LobbyChat = m.Username + ": " + m.Message);
    }

    public static dynamic Load(string name, string type = nameof(LobbyDevice))
    {
        AssemblyLoadContext context = new AssemblyLoadContext(name);
        foreach (string assembly in new[] { "Engine", "Game", "Game.Tests" })
        {
            context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, assembly + ".dll"));
        }
        return Activator.CreateInstance(context.LoadFromAssemblyName(typeof(LobbyDevice).Assembly.GetName()).GetType(type));
    }

    public void Frame()
    {
        EngineLoop.Step();
    }

    /// <summary>
    /// Destroys everything on the device, which shuts its ServiceClient2's link down.
    /// </summary>
    public void Close()
    {
        EngineLoop.Reset();
    }

    public void SignIn(string name)
    {
        Client.Authenticate(name, "secret", e => SignInError = e);
    }

    public void Matchmake()
    {
        Matchmaking = new ServiceMatchmaking("1.0", "Europe");
        Client.StartCoroutine(Matchmaking.Begin(0, r => Result = r));
    }

    /// <summary>
    /// Begins the running search's matchmaking a second time.
    /// </summary>
    public void MatchmakeAgain()
    {
        Client.StartCoroutine(Matchmaking.Begin(0, r => SecondResult = r));
    }
}
