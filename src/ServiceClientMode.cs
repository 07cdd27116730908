/// <summary>
/// Which lobby service ServiceClient2 connects to, set by name through SetServiceModeFromString. Localhost
/// (127.0.0.1) is the default and the fallback for an unknown name, so it stays the 0 value.
/// </summary>
public enum ServiceClientMode
{
    Localhost,
    WestEurope,
    USCentral,
    SoutheastAsia,
    Brazil
}
