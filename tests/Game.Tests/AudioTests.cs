/*
 * Tests of AudioHandler reached through AudioInterface's static calls. Played sounds are found as
 * AudioSource objects whose names show their channel and, with " Free", that they have been
 * released. EngineTest resets the engine loop for each test, and Frames advances it so that fades
 * and releases take place.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class AudioTests : EngineTest
{
    private readonly AudioMixer mixer = Resources.Load<AudioMixer>("AudioMixer");

    public AudioTests()
    {
        // The handler is not stored; the tests reach it only through AudioInterface.
        new AudioHandler(mixer, Resources.Load<AudioDatabase>("AudioDatabase"));
    }

    [Fact]
    public void SoundPlaysOnItsChannelAndAMutedBusMutesIt()
    {
        AudioInterface.PlaySound("gui_Button");
        AudioSource source = Object.FindObjectOfType<AudioSource>();
        Assert.Equal(("AudioSource[GUI]", "gui_Button", 1f, false), (source.name, source.clip.name, source.volume, source.mute));
        Assert.True(source.isPlaying);

        // Muting the SFX bus also mutes this GUI-channel source.
        AudioInterface.GenericAction(AudioHandler.DEFINITION_SET_BUS_MUTE_VALUE, AudioHandler.BUS_SFX, true);
        Assert.True(source.mute);

        // After 70 frames the finished source is marked Free. The next sound reuses it and keeps
        // the mute.
        Frames(70);
        Assert.Equal("AudioSource[GUI] Free", source.name);
        AudioInterface.PlaySound("gui_Swish");
        Assert.Equal(("AudioSource[GUI]", "gui_Swish", true), (source.name, source.clip.name, source.mute));
    }

    [Fact]
    public void MusicChangedWithoutFadeFreesTheOldSourceNextFrame()
    {
        AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_AMBIENCE, AudioHandler.DEFINITION_PLAY_AMBIENCE, Arena.Iran);
        AudioSource ambience = Object.FindObjectOfType<AudioSource>();
        // Ambience starts silent and fades in; 130 frames later it is at full volume.
        Assert.Equal(0f, ambience.volume);
        Frames(130);
        Assert.Equal(("amb_IranDay", 1f, true), (ambience.clip.name, ambience.volume, ambience.isPlaying));
        mixer.GetBus("ArenaAmbience").Volume = 0.5f; // a bus that no other bus feeds
        Assert.Equal(0.5f, ambience.volume);

        AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_MENU_MUSIC, AudioHandler.DEFINITION_PLAY_MENU_MUSIC, Arena.Iran);
        Assert.NotNull(ambience.clip);
        // Switching to menu music without a fade frees the ambience source after a single step.
        EngineLoop.Step();
        Assert.Equal((null, "AudioSource[Ambience] Free"), (ambience.clip, ambience.name));

        // Stopped, then asked for again before the fade-out ends: it plays on.
        AudioInterface.GenericAction(AudioHandler.DEFINITION_STOP_MUSIC);
        AudioInterface.PlayDefinedSound(AudioHandler.CHANNEL_MENU_MUSIC, AudioHandler.DEFINITION_PLAY_MENU_MUSIC, Arena.Iran);
        Frames(130);
        Assert.Contains(Resources.FindObjectsOfTypeAll<AudioSource>(), s => s.name == "AudioSource[MenuMusic]" && s.isPlaying && s.volume == 1f);
    }
}
