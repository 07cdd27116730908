// Stands in for UnityEngine.SceneManagement.LoadSceneMode: whether a scene loads alone or beside
// those loaded.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }
}
