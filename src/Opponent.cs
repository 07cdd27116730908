/// <summary>
/// Pairs a test user string with its OpponentButton and an existedFrame count.
/// </summary>
class Opponent
{
    public string testUser;
    public OpponentButton button;
    public int existedFrame { get; set; }
}
