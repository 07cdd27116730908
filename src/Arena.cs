/// <summary>
/// The fight locations. The numbers are saved (tournament keys and data) and sent to the lobby
/// service, so each must keep its value; add new ones at the end.
/// </summary>
public enum Arena
{
    Dojang = 0,
    Iran = 1,
    Iran_Night = 2,
    Mexico = 3,
    Mexico_Night = 4,
    Korea = 5,
    Korea_Night = 6,
    USA = 7,
    Tanzania = 8,
    Shanghai_Night = 9,
    Rio = 10,
    Manchester = 11,
}
