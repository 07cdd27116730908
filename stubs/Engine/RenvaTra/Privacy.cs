// Stands in for the privacy module (RenvaTra.Privacy): the player's consent per section. No section
// is approved here.
namespace RenvaTra.Privacy
{
    public enum SectionType
    {
        GoogleAnalytics,
    }

    public static class Privacy
    {
        public static bool IsSectionApproved(SectionType section)
        {
            return false;
        }
    }
}
