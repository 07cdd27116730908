/// <summary>
/// Numbers nine named audio channels from 0 to 8 in one nested enum.
/// </summary>
public class AudioChannelDefinitions
{
    public enum AudioChannels
    {
        Music = 0,
        MenuMusic = 1,
        FX = 2,
        VO = 3,
        Narrator = 4,
        GUI = 5,
        FXSwing = 6,
        Ambience = 7,
        FocusFx = 8,
    }
}
