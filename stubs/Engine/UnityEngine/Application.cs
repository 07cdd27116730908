// Stands in for UnityEngine.Application and NetworkReachability: this computer is taken to be on
// a local network; the version is the player settings' one; no browser opens here.
namespace UnityEngine
{
    public enum NetworkReachability
    {
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static string version
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// Logs the address: there is no browser to open it in.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Open URL " + url);
        }
    }
}
