/// <summary>
/// Where the player is in the game, kept by ServiceClient2 (SetGameStatus, GameStatus) and not sent.
/// </summary>
public enum ServiceClientGameStatus
{
    None,
    InMenus,
    InLobby,
    InGame
}
