using System;
using System.Collections;
using Hello.ApplicationStateMachine;
using UnityEngine;

/// <summary>
/// Multiplayer, on ViewPreGame: without premium first the buy-or-ad gate
/// (ViewChooseBuyGameOrAdsPopup; a purchase gives premium and ViewBoughtTheGame; when no ad
/// finished, TkdAds.ShowAds makes it up in keys), then
/// the region, asked once (ViewSelectRegion), then sign-in with ServiceClient2 under the device's
/// name id and ranked matchmaking, the status showing and the back button cancelling while the
/// search may still be cancelled. A game found goes to PreGame; an error shows ViewErrorPopup and
/// leads Home, as do a cancel and a gate closed without an answer. Without the screens (no scene
/// holds them) it waits. Once entered, Home no longer highlights the lobby mode (hasSeenLobbyGuide).
/// </summary>
public class MultiState : ApplicationState
{
    private ApplicationRunner runner;
    private ViewPreGame view;
    private ViewChooseBuyGameOrAdsPopup gate;
    private bool gateAnswered;
    private ServiceMatchmaking matchmaking;
    private Coroutine search;

    public MultiState(ApplicationRunner runner)
    {
        this.runner = runner;
    }

    private ViewManager viewManager
    {
        get { return runner.viewManager; }
    }

    private LocalPlayerStats stats
    {
        get { return runner.session.localPlayerStats; }
    }

    public override void OnBegin()
    {
        if (!stats.hasSeenLobbyGuide)
        {
            stats.hasSeenLobbyGuide = true;
            stats.Save();
        }
        view = viewManager.AddToActiveViews<ViewPreGame>();
        if (view == null)
        {
            return;
        }
        viewManager.AddToActiveViews<ViewPreGameBackground>().ShowPlayerAvatar(stats.avatar);
        view.SetPlayerTexts(stats.name, stats.rank);
        view.SetOpponentTexts(null);
        view.ShowStatus(null, false);
        view.SetButtonBack(Home);
        if (runner.session.hasPremium)
        {
            SelectRegion();
            return;
        }
        bool buying = false;
        ViewChooseBuyGameOrAdsPopup.ShowPopup(viewManager, view, "multiplayer.gate.title", "multiplayer.gate.bread", "lobby", runner.session, finished =>
        {
            gateAnswered = true;
            if (buying)
            {
                Bought();
            }
            else if (finished)
            {
                SelectRegion();
            }
            else
            {
                TkdAds.ShowAds((watched, keys) => SelectRegion(), runner.session, viewManager, view, "lobby");
            }
        }, "lobby");
        gate = viewManager.AddToActiveViews<ViewChooseBuyGameOrAdsPopup>();
        Action<ViewChooseBuyGameOrAdsPopup.Response> close = gate.CloseCallback;
        gate.CloseCallback = response =>
        {
            buying = response == ViewChooseBuyGameOrAdsPopup.Response.BuyGame;
            close(response);
        };
    }

    /// <summary>
    /// The game bought (the gate hears of a purchase only when it succeeds): premium from now on,
    /// said with ViewBoughtTheGame and its chest.
    /// </summary>
    private void Bought()
    {
        stats.isPayingUser = true;
        stats.Save();
        runner.session.hasPremium = true;
        GoogleAnalyticsTkd.Buy("lobby");
        ViewStoryPopup.ShowPopup<ViewBoughtTheGame>(viewManager, view, "boughtgame.title", "boughtgame.bread", "ok", SelectRegion).ChestActive(true);
    }

    public override void OnUpdate()
    {
        if (gate != null && !gate.isShown && !gateAnswered)
        {
            Home();
        }
        else if (matchmaking != null)
        {
            view.SetButtonBack(matchmaking.IsCancelAllowed() ? matchmaking.Cancel : (Action)null);
        }
    }

    public override void OnEnd()
    {
        if (search != null)
        {
            runner.StopCoroutine(search);
        }
        if (matchmaking != null)
        {
            matchmaking.Cancel();
        }
        viewManager.RemoveFromActiveViews<ViewSelectRegion>();
        viewManager.RemoveFromActiveViews<ViewPreGame>();
        viewManager.RemoveFromActiveViews<ViewPreGameBackground>();
    }

    private void Home()
    {
        runner.ChangeState(new HomeState(runner));
    }

    private void SelectRegion()
    {
        if (!string.IsNullOrEmpty(stats.viewSelectRegion))
        {
            Matchmake();
            return;
        }
        viewManager.AddToActiveViews<ViewSelectRegion>().OnRegionSelected = region =>
        {
            stats.viewSelectRegion = region.ToString();
            stats.Save();
            viewManager.RemoveFromActiveViews<ViewSelectRegion>();
            Matchmake();
        };
    }

    private void Matchmake()
    {
        view.ShowStatus(Globalizer.GetLocalizedPhrase("select.waiting"), true);
        matchmaking = new ServiceMatchmaking(Application.version, stats.viewSelectRegion);
        search = runner.StartCoroutine(Search());
    }

    /// <summary>
    /// Signs in first when the client is not signed in: the name carries this device's id, and the
    /// password is the profile's network token, made on the first sign-in.
    /// </summary>
    private IEnumerator Search()
    {
        ServiceClient2 client = SingletonObject<ServiceClient2>.Instance;
        if (client && !client.IsAuthenticated)
        {
            NameIdSerializer id = new NameIdSerializer();
            id.GenerateForThisDevice(stats.name);
            if (string.IsNullOrEmpty(stats.networkToken))
            {
                stats.networkToken = Guid.NewGuid().ToString();
                stats.Save();
            }
            yield return client.Authenticate(id.data, stats.networkToken);
        }
        yield return matchmaking.Begin(stats.avatar, OnResult);
    }

    private void OnResult(ServiceMatchmaking.Result result)
    {
        matchmaking = null;
        if (result is ServiceMatchmaking.GameFound)
        {
            runner.ChangeState(new PreGameState(runner, new FightSetup((ServiceMatchmaking.GameFound)result)));
        }
        else if (result is ServiceMatchmaking.Error)
        {
            view.ShowStatus(null, false);
            ViewStoryPopup.ShowPopupNonGlobalized<ViewErrorPopup>(viewManager, view, Globalizer.GetLocalizedPhrase("connection.failed"),
                ((ServiceMatchmaking.Error)result).Message, Globalizer.GetLocalizedPhrase("ok"), Home);
        }
        else
        {
            Home();
        }
    }
}
