// Stands in for the analytics tracker (Google.analytics): it sends nothing.
public class Google
{
    public static readonly Google analytics = new Google();

    public void logEvent(string page, string category, string action, string label, int value)
    {
    }
}
