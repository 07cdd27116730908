using Xunit;

/// <summary>
/// The tests that start the lobby service stand-in on port 10100 (the port ServiceClient2's Localhost mode
/// names): they run one at a time and alone.
/// </summary>
[CollectionDefinition("LobbyService", DisableParallelization = true)]
public class LobbyServiceCollection
{
}
