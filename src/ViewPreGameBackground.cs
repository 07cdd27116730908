/*
 * Shows the 3D avatars behind the pre-match screen. Validation caches three avatar slots and
 * disables them: slot 0 for the local player, slot 1 for a human opponent and slot 2 for an AI
 * opponent. ShowPlayerAvatar and ShowOpponentAvatar each set up one slot with an idle animation
 * and then play the matching bring-in sequence. Disabling the view disables all three slots again.
 */
using CalmefenSequences;
using System;
using UnityEngine;

public class ViewPreGameBackground : View
{
    private AvatarController[] avatars;

    private CalmefenSequencePlayer bringInPlayer;

    private CalmefenSequencePlayer bringInOpponent;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        this.avatars = new AvatarController[3];
        this.avatars[0] = GetElement<TkdAvatarNew>("*/AvatarMesh" + 0.ToString()).GetOrAddComponent<AvatarController>();
        this.avatars[1] = GetElement<TkdAvatarNew>("*/AvatarMesh" + 1.ToString()).GetOrAddComponent<AvatarController>();
        this.avatars[2] = GetElement<TkdAvatarNew>("*/AIMeshOpponent").GetOrAddComponent<AvatarController>();
        this.bringInPlayer = base.GetElement<CalmefenSequencePlayer>("# Sequences #/BringInPlayer");
        this.bringInOpponent = base.GetElement<CalmefenSequencePlayer>("# Sequences #/BringInOpponent");
        for (int i = 0; i < this.avatars.Length; i++)
        {
            this.avatars[i].Disable();
        }
    }

    private void SetAvatarAndIdle(int index, int avatarId)
    {
        avatars[index].Setup(avatarId);
        // Each call draws a new rate between 55 and 65 and a new value from 0 to 24 for Play, so
        // two avatars set up in turn are unlikely to animate in step.
        avatars[index].FramesPerSecond = UnityEngine.Random.Range(55f, 65f);
        avatars[index].Play("AvatarMale01@CharacterLoadingScreen01", UnityEngine.Random.Range(0f, 24f));
    }

    public void ShowPlayerAvatar(int avatarId)
    {
        this.SetAvatarAndIdle(0, avatarId);
        this.bringInPlayer.PlayFromStart(null);
    }

    public void ShowOpponentAvatar(int avatarId, bool isAI)
    {
        if (isAI)
        {
            SetAvatarAndIdle(2, avatarId);
        }
        else
        {
            // A human opponent's id goes through GetBlueAvatarIdFromRedAvatarId before setup,
            // while an AI id is used as given.
            SetAvatarAndIdle(1, AvatarController.GetBlueAvatarIdFromRedAvatarId(avatarId));
        }
        this.bringInOpponent.PlayFromStart(null);
    }

    protected override void OnViewDisabled()
    {
        base.OnViewDisabled();
        for (int i = 0; i < this.avatars.Length; i++)
        {
            this.avatars[i].Disable();
        }
    }
}
