/*
 * Plays frame-based animations on a TkdAvatarNew component, either one animation looped or a list
 * played once. Play and PlaySequenceOnce load animations through a TkdUnityRepository and set the
 * frame counter. Each tick, Update advances the counter by FramesPerSecond and applies the
 * whole-number frame to the avatar. The static helpers map a list index to avatar ids, with red
 * and blue ids alternating in blocks of four.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvatarController : MonoBehaviour
{
    public float FramesPerSecond;

    private TkdAvatarNew avatar;
    private TkdUnityRepository repo;
    
    private tkd.Anim anim;

    private List<string> sequence;

    private float frame;

    private int animationIndex;

    public static int GetRedAvatarIdFromIndex(int i)
    {
        // Index 5 gives (5/4)*8 + 5%4 = 9; indices 0 to 3 give ids 0 to 3, and indices 4 to 7 give
        // 8 to 11.
        int avatarIdHigh = (i / 4) * (2 * 4);
        int avatarIdLow = i % 4;
        return avatarIdHigh + avatarIdLow;
    }

    public static int GetBlueAvatarIdFromRedAvatarId(int avatarId)
    {
        // The blue id sits four above its red pair, e.g. red 9 pairs with blue 13.
        return avatarId + 4;
    }

    public static int GetBlueAvatarIdFromIndex(int i)
    {
        int redAvatarId = GetRedAvatarIdFromIndex(i);
        return GetBlueAvatarIdFromRedAvatarId(redAvatarId);
    }

    public string AnimationName
    {
        get { return anim != null ? anim.name : string.Empty; }
    }

    private void Awake()
    {
        avatar = GetComponent<TkdAvatarNew>();
        repo = new TkdUnityRepository();
    }

    private void OnDestroy()
    {
        Destroy(avatar);
    }

    public int AvatarId { get; private set; }
    
    public void Setup(int avatarId)
    {
        AvatarId = avatarId;
        if (avatar == null)
        {
            Debug.Log("Avatar is null");
            return;
        }

        avatar.LoadAvatar(AvatarId);
    }

    public AvatarController Play( string animationName, float startFrame = 0 )
    {
        enabled = true;
        
        anim = repo.LoadAnim( animationName );
        // Wraps the start into range, e.g. 25 on a 20-frame animation starts at frame 5; clearing
        // sequence makes Update loop it.
        startFrame %= anim.frames.Length;
        frame = startFrame;
        sequence = null;
        TkdAnimUtils.Apply(avatar, anim, (int)frame);
        return this;
    }

    public System.Action SequenceCompleted;

    public AvatarController PlaySequenceOnce( params string[] animationNames )
    {
        enabled = true;

        sequence = new List<string>(animationNames);
        frame = 0;
        // Starts at -1 so the first PlayNextInSequence call moves to 0; an empty list completes at
        // once.
        animationIndex = -1;
        PlayNextInSequence();
        return this;
    }

    bool isPlayingSequence { get { return sequence != null; } }

    private bool PlayNextInSequence()
    {
        animationIndex++;
        if(animationIndex > sequence.Count - 1)
        { 
            // The handler runs once and is then cleared, so it must be set again before each
            // sequence.
            if(SequenceCompleted != null)
            {
                SequenceCompleted();
                SequenceCompleted = null;
            }
            return false;
        }

        string animationName = sequence[animationIndex];
        anim = repo.LoadAnim( animationName );
        return true;
    }

    private void Update()
    {
        // E.g. 0.5 s at 30 frames per second advances 15 frames.
        frame += Time.deltaTime * FramesPerSecond;

        if (avatar != null && anim != null)
        {
            if(frame >= anim.frames.Length)
            {
                if(isPlayingSequence)
                {
                    // The finished animation's length carries the overflow into the next one, e.g.
                    // frame 22 on a 20-frame clip starts the next at 2.
                    int frames = anim.frames.Length;
                    if(PlayNextInSequence())
                    {
                        frame = Mathf.Repeat(frame, frames);
                    }
                    else
                    {
                        // After the last animation, the final frame is held; later overflows call
                        // PlayNextInSequence again, which keeps returning false.
                        frame = anim.frames.Length - 1;
                    }
                }
                else
                {
                    frame = Mathf.Repeat(frame, anim.frames.Length);
                }
            }
            
            TkdAnimUtils.Apply(avatar, anim, (int)frame);
        }
    }

    public void Disable()
    {
        if(avatar == null)
            return;
        
        avatar.UnloadAvatar(AvatarId);
    }
}
