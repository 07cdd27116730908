// Stands in for the namespace UnityEngine.UI: files import it but use none of its types (the
// game's Button is its own), so it holds one placeholder that makes the namespace exist.
namespace UnityEngine.UI
{
    internal static class Placeholder
    {
    }
}
