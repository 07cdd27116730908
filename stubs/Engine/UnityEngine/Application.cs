// Stands in for UnityEngine.Application: the device's network reach. The program here runs on a host whose
// services (the lobby stand-in on loopback) are on its local network.
namespace UnityEngine
{
    public static class Application
    {
        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
    }
}
