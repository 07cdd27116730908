using UnityEngine;

/// <summary>
/// A MonoBehaviour reached through the static Instance: the last one of T awoken. A destroyed instance tests
/// false, as every engine object does, so callers test it with !Instance. Awake is not virtual: a subclass
/// that declares its own Awake hides it and calls base.Awake(), as the engine calls only the most derived one.
/// </summary>
public class SingletonObject<T> : MonoBehaviour where T : SingletonObject<T>
{
    public static T Instance { get; private set; }

    protected void Awake()
    {
        Instance = (T)this;
    }
}
