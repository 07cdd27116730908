/*
 * Character select wires each button to Pick, and a locked pick remembers its index in offered,
 * which the Buy button's success path reads back. Buy shows ViewLoad in its purchasing state and
 * blocks input until the store answers. Either answer goes through EndPurchase, and a paid one
 * calls Pick again, which now takes the unlocked path.
 */
using System;
using Hello.ApplicationStateMachine;
using UnityEngine;

/// <summary>
/// Character select: a pick is saved in the profile as the character's avatar id. A character the
/// game's purchase unlocks (the NoAds item's AvatarIndexesNotIds) is locked without premium: a
/// click rattles its chain and offers the purchase, which unlocks and picks it once paid. Back
/// leads to the name entry.
/// </summary>
public class SelectCharacterState : ApplicationState
{
    private const string IdleAnim = "AvatarMale01@CharacterSelect01";

    private ApplicationRunner runner;
    private ViewSelectCharacter view;
    private PurchasableAvatars purchase;
    private int offered;

    public SelectCharacterState(ApplicationRunner runner)
    {
        this.runner = runner;
    }

    public override void OnBegin()
    {
        // The asset is looked up by the enum member's name, so renaming NoAds changes which
        // resource loads.
        purchase = Resources.Load<PurchasableAvatars>(IAPDefinitions.IAP.NoAds.ToString());
        runner.viewManager.AddToActiveViews<ViewSelectCharacterBackground>();
        ViewSelectCharacter3d view3d = runner.viewManager.AddToActiveViews<ViewSelectCharacter3d>();
        if (view3d != null)
        {
            // Slot i shows the red avatar of index i in idle; empty slots are skipped.
            for (int i = 0; i < view3d.avatars.Length; i++)
            {
                if (view3d.avatars[i] != null)
                {
                    view3d.avatars[i].Setup(AvatarController.GetRedAvatarIdFromIndex(i));
                    view3d.avatars[i].Play(IdleAnim);
                }
            }
        }
        view = runner.viewManager.AddToActiveViews<ViewSelectCharacter>();
        if (view == null)
        {
            return;
        }
        view.textPlayerName.text = runner.session.localPlayerStats.name;
        for (int i = 0; i < view.buttons.Length; i++)
        {
            // A copy per pass: the lambda would otherwise capture the shared loop variable, and
            // every button would pick view.buttons.Length.
            int index = i;
            view.buttons[i].Click = () => Pick(index);
        }
        view.buyButton.Click = Buy;
        view.buyButton.gameObject.SetActive(false);
        view.buttonBack.Click = () => runner.ChangeState(new ChangeNameState(runner));
    }

    public override void OnEnd()
    {
        // Removed here too, so a loading screen left by a purchase still pending does not outlive
        // the state.
        runner.viewManager.RemoveFromActiveViews<ViewLoad>();
        runner.viewManager.RemoveFromActiveViews<ViewSelectCharacter>();
        runner.viewManager.RemoveFromActiveViews<ViewSelectCharacter3d>();
        runner.viewManager.RemoveFromActiveViews<ViewSelectCharacterBackground>();
    }

    private void Pick(int index)
    {
        // The list holds button indexes, not avatar ids: if it holds 3, button 3 without premium
        // only offers the purchase.
        if (!runner.session.hasPremium && Array.IndexOf(purchase.AvatarIndexesNotIds, index) >= 0)
        {
            // A later click on another locked character replaces the one the purchase will unlock.
            offered = index;
            view.rattleChain.PlayFromStart();
            view.buyButton.gameObject.SetActive(true);
            return;
        }
        view.buyButton.gameObject.SetActive(false);
        runner.session.localPlayerStats.avatar = AvatarController.GetRedAvatarIdFromIndex(index);
        runner.session.localPlayerStats.Save();
    }

    private void Buy()
    {
        ViewLoad load = runner.viewManager.AddToActiveViews<ViewLoad>();
        if (load != null)
        {
            load.SetState(ViewLoad.LoadState.Purchasing);
        }
        // EndPurchase turns input back on after either store answer.
        view.inputEnabled = false;
        runner.session.store.BuyProductID(purchase.id, paid =>
        {
            EndPurchase();
            runner.session.localPlayerStats.isPayingUser = true;
            runner.session.hasPremium = true;
            GoogleAnalyticsTkd.Buy("characterselect");
            view.unlockChain.PlayFromStart();
            // With premium now set, Pick saves the avatar and the profile, isPayingUser included.
            Pick(offered);
        }, reason =>
        {
            Debug.Log("Purchase failed: " + reason);
            EndPurchase();
        });
    }

    private void EndPurchase()
    {
        runner.viewManager.RemoveFromActiveViews<ViewLoad>();
        view.inputEnabled = true;
    }
}
