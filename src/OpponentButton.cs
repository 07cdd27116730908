/// <summary>
/// A button of the local opponents list: it names the opponent and sorts by ManualSortValue, then by
/// the second it was added.
/// </summary>
public class OpponentButton : Button
{
    public bool isNetworkUser;
    public int addedAtTime;
    public int ManualSortValue;

    public string CurrentName { get; private set; }

    /// <summary>
    /// Shows the name on the button's first label.
    /// </summary>
    public void SetOpponent(string name)
    {
        CurrentName = name;
        tk2dTextMesh[] labels = GetComponentsInChildren<tk2dTextMesh>(true);
        if (labels.Length > 0)
        {
            labels[0].text = name;
        }
    }
}
