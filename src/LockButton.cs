/*
 * A UI button with a lock flag; it has a lock only when a rattle animation is assigned.
 */
using CalmefenSequences;
using UnityEngine;
using UnityEngine.UI;


public class LockButton : Button
{
    public CalmefenSequencePlayer rattleLockAnimation;
    public CalmefenSequencePlayer unlockAnimation;
    public bool isLocked;
    public bool HasLock { get { return rattleLockAnimation != null; } }
}
