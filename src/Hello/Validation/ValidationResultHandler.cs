namespace Hello.Validation
{
    /// <summary>
    /// Passed to the checks of validatable objects.
    /// </summary>
    public class ValidationResultHandler
    {
    }
}
