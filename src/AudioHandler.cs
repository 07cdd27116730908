/*
 * Central audio service that turns setting names and string commands into plays, crossfades and
 * routing on the shared mixer. On startup it takes the shared AudioMixer and AudioDatabase, builds
 * the name lookup and creates one AudioInstanceHandler for music. It then registers itself with
 * AudioInterface so other code can reach it statically. One-shot sounds go straight to a mixer
 * channel with a clip from the setting. Music and ambience go through the instance handler, which
 * crossfades. PlayDefinedSound and GenericAction take an object array whose first element is a
 * command string and whose length picks the branch.
 */
using UnityEngine;
using Hello;

public class AudioHandler : MonoBehaviour
{
#region Definitions
    /// <summary>
    /// Crossfade durations handed to the music handler: ambience fades over 2, and menu music and
    /// stopping fade over 1.
    /// </summary>
    public const int VALUE_AMBIENCE_FADE = 2;
    public const int VALUE_MUSIC_MENU_FADE = 1;

    /// <summary>
    /// Command strings expected as the first argument of PlayDefinedSound and GenericAction; the
    /// number of further arguments decides which commands a call can reach.
    /// </summary>
    public const string DEFINITION_STOP_MUSIC = "StopMusic";
    public const string DEFINITION_PLAY_INTRO_MUSIC = "PlayIntroMusic";
    public const string DEFINITION_PLAY_MENU_MUSIC = "PlayMenuMusic";
    public const string DEFINITION_PLAY_AMBIENCE = "PlayAmbience";
    public const string DEFINITION_SET_VOICE = "SetVoice";
    public const string DEFINITION_PLAY_VOICE = "PlayVoice";
    public const string DEFINITION_SET_ARENA_AMBIENCE = "SetArenaAmbience";
    public const string DEFINITION_SET_AUDIO_EFFECTS = "SetAudioEffects";
    public const string DEFINITION_AMBIENCE_VOLUME = "SetAmbienceVolume";
    public const string DEFINITION_SET_AMBIENCE_TO_ARENA = "SetAmbienceToArena";
    public const string DEFINITION_SET_AMBIENCE_TO_TOURNAMENT = "SetAmbienceToTournament";
    public const string DEFINITION_RESET_CHANNEL = "ResetChannel";
    public const string DEFINITION_SET_CHANNEL_MUTE_VALUE = "SetChannelMuteValue";
    public const string DEFINITION_SET_BUS_MUTE_VALUE = "SetBusMuteValue";
    public const string DEFINITION_NONE = "None";

    /// <summary>
    /// Channel names looked up in the mixer; GetChannelName maps the AudioChannels enum onto these.
    /// </summary>
    public const string CHANNEL_MUSIC = "Music";
    public const string CHANNEL_MENU_MUSIC = "MenuMusic";
    public const string CHANNEL_FX = "FX";
    public const string CHANNEL_VO = "VO";
    public const string CHANNEL_NARRATOR = "Narrator";
    public const string CHANNEL_GUI = "GUI";
    public const string CHANNEL_FX_SWING = "SwingFX";
    public const string CHANNEL_AMBIENCE = "Ambience";
    public const string CHANNEL_FOCUS_FX = "FocusFX";

    /// <summary>
    /// Bus names looked up in the mixer; BUS_SFX is the routing used when effects are set to
    /// DEFINITION_NONE.
    /// </summary>
    public const string BUS_MUSIC = "Music";
    public const string BUS_SFX = "SFX";
    
    /// <summary>
    /// Setting names looked up in the audio database, grouped by prefix: GUI, fight effects,
    /// ambience, music and narrator.
    /// </summary>
    public const string GUI_GENERAL_BUTTON = "gui_Button";
    public const string GUI_CONFIRM = "gui_ButtonConfirm";
    public const string GUI_SWISH = "gui_Swish";
    public const string GUI_MATCH_END = "gui_MatchEnd";
    public const string GUI_ROUND_END = "gui_RoundEnd";
    public const string GUI_TOURNAMENT_LOCKED = "gui_TournamentLocked";
    public const string GUI_TOURNAMENT_PROGRESSION = "gui_TournamentProgression";
    public const string GUI_ROUND_END_COUNTDOWN = "gui_RoundEndCountdown";
    public const string GUI_ROUND_RESULT_FANFARE = "gui_RoundResultFanfare";
    public const string GUI_TUTORIAL_TRY_IT = "gui_TutorialTryIt";
    public const string GUI_TUTORIAL_GREAT = "gui_TutorialGreat";

    public const string FX_ATK_HIGH = "fx_AttackHitHigh";
    public const string FX_ATK_LOW = "fx_AttackHitLow";
    public const string FX_BLOCK = "fx_Block";
    public const string FX_SWING = "fx_Swing";
    public const string FX_FOCUS_CHARGE = "fx_FocusCharge";
    public const string FX_FOCUS_SWING = "fx_FocusSwing";
    public const string FX_FOCUS_ACTIVATE = "fx_FocusActivate";
    public const string FX_BLOCK_FAIL = "fx_BlockFail";
    public const string FX_BLOCK_SUCCESS = "fx_BlockSuccess";
    
    public const string AMBIENCE_IRAN_DAY = "amb_IranDay";
    public const string AMBIENCE_IRAN_NIGHT = "amb_IranNight";
    public const string AMBIENCE_MEXICO_DAY = "amb_MexicoDay";
    public const string AMBIENCE_MEXICO_NIGHT = "amb_MexicoNight";
    public const string AMBIENCE_KOREA_DAY = "amb_KoreaDay";
    public const string AMBIENCE_KOREA_NIGHT = "amb_KoreaNight";
    public const string AMBIENCE_DOJANG = "";
    
    public const string MUSIC_KOREA_INTRO = "music_KoreaIntro";
    public const string MUSIC_IRAN_INTRO = "music_IranIntro";
    public const string MUSIC_MEXICO_INTRO = "music_MexicoIntro";
    public const string MUSIC_DOJANG_INTRO = "music_DojangIntro";
    public const string MUSIC_TANZANIA_INTRO = "music_TanzaniaIntro";
    public const string MUSIC_USA_INTRO = "music_USAIntro";
    public const string MUSIC_SHANGHAI_INTRO = "music_ShanghaiIntro";
    public const string MUSIC_MENU = "music_Menu";
    public const string MUSIC_RIO_INTRO = "music_RioIntro";
    
    public const string NAR_CHONG = "nar_Chong";
    public const string NAR_HONG = "nar_Hong";
    public const string NAR_JUNBI = "nar_Junbi";
    public const string NAR_KOOMAN = "nar_Kooman";
    public const string NAR_SIJAK = "nar_Sijak";
#endregion

    private AudioMixer audioMixer;
    /// <summary>
    /// Static, so one generator is shared by every handler; it is used only for the voice chance
    /// roll.
    /// </summary>
    private static System.Random random = new System.Random();

    /// <summary>
    /// Music and ambience both go through this one handler, so starting either fades out every
    /// source it started before, whatever its channel.
    /// </summary>
    private AudioInstanceHandler musicHandler;

    private AudioDatabase audioDatabase;

    /// <summary>
    /// The last track requested by name through PlayMusic, replayed when the application resumes;
    /// StopMusic clears both.
    /// </summary>
    private string lastMusicChannel;
    private string lastMusicAudioSettingName;
    
    /// <summary>
    /// Wires the given mixer and database the same way Awake wires the shared instances, then
    /// registers with AudioInterface.
    /// </summary>
    public AudioHandler( AudioMixer mixer, AudioDatabase database )
    {
        audioMixer = mixer;
        audioMixer.Init();
        audioMixer.handler = this;
        audioDatabase = database;
        audioDatabase.InGameInit();
        
        musicHandler = new AudioInstanceHandler();
        AudioInterface.Setup( this );
    }

    /// <summary>
    /// Voice values put into voice name formats by PlayVoice; set through the DEFINITION_SET_VOICE
    /// command.
    /// </summary>
    public OpponentDefinition.Voice Player0Voice { get; set; }
    public OpponentDefinition.Voice Player1Voice { get; set; }

    void Awake ()
    {
        // Survives scene loads, so the mixer registration and the AudioInterface link stay valid
        // across scenes.
        DontDestroyOnLoad(gameObject);
        audioMixer = AudioMixer.Instance;
        audioMixer.Init();
        audioMixer.handler = this;

        audioDatabase = AudioDatabase.Instance;
        // Builds the name lookup; without this every GetAudioSetting call returns null and nothing
        // plays.
        audioDatabase.InGameInit();
        
        musicHandler = new AudioInstanceHandler();
        AudioInterface.Setup( this );
    }

    void OnApplicationPause(bool paused)
    {
        // Only resuming does anything; pausing leaves the audio as it is.
        if(paused)
            return;
        
        if(!string.IsNullOrEmpty(lastMusicChannel) && !string.IsNullOrEmpty(lastMusicAudioSettingName))
        {
            // If the same setting is still playing, the music handler ignores the request, so this
            // only restarts music that stopped during the pause.
            PlayMusic(lastMusicChannel, lastMusicAudioSettingName, VALUE_MUSIC_MENU_FADE);
        }
    }

    public void PlaySound( AudioSetting setting )
    {
        // The setting's channel enum picks the mixer channel by name.
        if(setting != null)
            PlaySound( GetChannelName( setting.channel ), setting);
    }

    public void PlaySound( string audioSettingName )
    {
        // Goes through AudioInterface, which drops a null setting, so an unknown name plays
        // nothing.
        AudioSetting setting = audioDatabase.GetAudioSetting(audioSettingName);
        AudioInterface.PlaySound(setting);
    }

    public void PlaySound( string channelName, string audioSettingName )
    {
        PlaySound(channelName, audioDatabase.GetAudioSetting(audioSettingName));
    }
    
    public void PlaySound( string channelName, AudioSetting setting )
    {
        AudioChannel channel = audioMixer.GetChannel( channelName );
        
        // A missing channel or setting plays nothing; otherwise one clip chosen by the setting's
        // GetRandomClip is played.
        if( channel != null && setting != null)
            channel.Play( setting.GetRandomClip(), 0 );
    }
    
    // Scene specific sounds
    /// <summary>
    /// Plays a specific sound from an additional channel.
    /// </summary>
    /// <param name="args">
    /// Typical use case is for 1 channel and 1 definition independant of scene.
    /// 
    /// Usage for voice: (DEFINITION_PLAY_VOICE, ID of Player, Voice format[, chance]).
    /// Usage for intro music and ambience: (Definition String, Arena)
    /// </param>
    public void PlayDefinedSound( string channel, params object[] args )
    {
        // Calls whose first argument isn't a string are ignored.
        if(!ValidateArguments(args)) return;

        switch(args.Length)
        {
        // Length 1 handles only menu music, using the menu fade.
        case 1:
            switch((string)args[0])
            {
            case DEFINITION_PLAY_MENU_MUSIC:
                PlayMusic(channel, MUSIC_MENU, VALUE_MUSIC_MENU_FADE);
                break;
            }
            break;

        case 2:
            // Every length-2 command needs an Arena as its second argument, even menu music, which
            // here starts without a fade.
            if(!(args[1] is Arena)) return;

            switch((string)args[0])
            {
                case DEFINITION_PLAY_MENU_MUSIC:
                    PlayMusic(channel, MUSIC_MENU);
                    break;
                case DEFINITION_PLAY_INTRO_MUSIC:
                    // Intro music is played as a one-shot on the channel, not through the music
                    // handler, so it neither crossfades with nor replaces the current track.
                    PlaySound(channel, GetIntroMusic((Arena)args[1]));
                    break;
                case DEFINITION_PLAY_AMBIENCE:
                    // Ambience goes through PlayMusic, so it is remembered for resume and
                    // crossfades with the current music handler track.
                    PlayMusic(channel, GetAmbienceSound((Arena)args[1]), VALUE_AMBIENCE_FADE);
                    break;
            }
            break;
            
        case 3:
            switch((string)args[0])
            {
            case DEFINITION_PLAY_VOICE:
                    // Argument types are checked before casting, and a mismatch drops the call
                    // silently; length 3 always plays, while length 4 adds a chance.
                    if(!(args[1] is int) || !(args[2] is string)) return;
                    PlayVoice((int)args[1], (string)args[2]);
                    break;
            }
            break;

        case 4:
            switch((string)args[0])
            {
            case DEFINITION_PLAY_VOICE:
                if(!(args[1] is int) || !(args[2] is string) || !(args[3] is int)) return;
                // The fourth argument is the chance in percent, e.g. 30 plays about three calls in
                // ten.
                PlayVoice((int)args[1], (string)args[2], (int)args[3]);
                break;
            }
            break;
        }
    }

    private void PlayVoice(int playerId, string format, int chance = 100)
    {
        // Next(100) gives 0 to 99, so chance 100 always plays, 0 never does, and 30 plays when the
        // roll is 0 to 29.
        if (random.Next(100) >= chance) return;
        
        // Any id other than 0 uses Player1Voice.
        if (playerId == 0)
        {
            // The voice value fills {0} in the format, and the result is looked up as a setting
            // name.
            PlaySound(string.Format(format, Player0Voice));
        }
        else
        {
            PlaySound(string.Format(format, Player1Voice));
        }
    }

    public void PlayMusic( string channelName, string audioSettingName, float crossFadeDuration = 0 )
    {
        // Recorded before the lookup, so even a name that fails to resolve is the one retried on
        // resume.
        lastMusicChannel = channelName;
        lastMusicAudioSettingName = audioSettingName;
        PlayMusic(audioMixer.GetChannel(channelName), audioDatabase.GetAudioSetting(audioSettingName), crossFadeDuration);
    }
    
    public void PlayMusic( AudioChannel channel, AudioSetting audioSetting, float crossFadeDuration = 0 )
    {
        // loop is passed as true, so music and ambience repeat until replaced or stopped.
        if( channel != null && audioSetting != null && musicHandler != null)
            musicHandler.Play( channel, audioSetting, true, crossFadeDuration );
    }

    public void SetBus( string channel, string bus )
    {
        // Unknown channel or bus names leave routing unchanged.
        SetBus(audioMixer.GetChannel(channel), audioMixer.GetBus(bus));
    }

    public void SetBus( AudioChannel channel, AudioBus bus )
    {
        if(channel != null && bus != null)
            channel.OutputBus = bus;
    }
    
    public void SetChannelVolume( AudioChannel channel, float volume )
    {
        if(channel != null)
            channel.Volume = volume;
    }
    
    public void FadeOutChannel(string name)
    {
        AudioChannel channel = audioMixer.GetChannel(name);
        if (channel != null)
        {
            // Fades out over 1 and then resets the channel.
            channel.FadeOutAndReset(1f);
        }
    }

    public void FadeChannel(string name, float volume, float duration)
    {
        AudioChannel channel = audioMixer.GetChannel(name);
        if (channel != null)
        {
            // Changes only the channel volume, with no reset, unlike FadeOutChannel.
            channel.FadeVolume( volume, duration );
        }
    }
    
    public void StopMusic()
    {
        // Cleared first so a later resume doesn't bring the stopped music back.
        lastMusicChannel = null;
        lastMusicAudioSettingName = null;
        musicHandler.Stop(VALUE_MUSIC_MENU_FADE);   
    }

    // SERVICES FOR SCENES
    /// <summary>
    /// Call when startign a new scene to set up the right channels and busses.
    /// Call when opening a new game session.
    /// </summary>
    /// <param name="args">
    /// Setting audio effects: Arena (DEFINITION_SET_AUDIO_EFFECTS, current Arena)
    /// Setting voice: int (DEFINITION_SET_VOICE, current PlayerID, OpponentDefinition.Voice)
    /// </param>
    public void GenericAction( params object[] args)
    {
        if(!ValidateArguments(args)) return;

        switch(args.Length)
        {
        case 1:
            switch((string)args[0])
            {
            case DEFINITION_STOP_MUSIC:
                StopMusic();
                break;
                
            // Routes the ambience channel to the arena or tournament ambience bus, found by name.
            case DEFINITION_SET_AMBIENCE_TO_ARENA:
                SetBus(CHANNEL_AMBIENCE, "ArenaAmbience");
                break;
                
            case DEFINITION_SET_AMBIENCE_TO_TOURNAMENT:
                SetBus(CHANNEL_AMBIENCE, "TournamentAmbience");
                break;
            }
            break;

        case 2:
            switch((string)args[0])
            {
            case DEFINITION_SET_AUDIO_EFFECTS:
                if( args[1] is Arena)
                {
                    // Dojang routes the four effect and voice channels to the indoor bus, and
                    // every other Arena routes them to the outdoor one.
                    if((Arena)args[1] == Arena.Dojang)
                    {
                        SetBus(CHANNEL_FX, "FXDojang");
                        SetBus(CHANNEL_VO, "FXDojang");
                        SetBus(CHANNEL_FX_SWING, "FXDojang");
                        SetBus(CHANNEL_FOCUS_FX, "FXDojang");
                    }
                    else
                    {
                        SetBus(CHANNEL_FX, "FXOutdoor");
                        SetBus(CHANNEL_VO, "FXOutdoor");
                        SetBus(CHANNEL_FX_SWING, "FXOutdoor");
                        SetBus(CHANNEL_FOCUS_FX, "FXOutdoor");
                    }
                }
                else if( args[1] is string && (string)args[1] == DEFINITION_NONE)
                {
                    SetBus(CHANNEL_FX, AudioHandler.BUS_SFX);
                    SetBus(CHANNEL_VO, AudioHandler.BUS_SFX);
                    SetBus(CHANNEL_FX_SWING, AudioHandler.BUS_SFX);
                    SetBus(CHANNEL_FOCUS_FX, AudioHandler.BUS_SFX);
                }
                break;
                
            case DEFINITION_RESET_CHANNEL:
                if(args[1] is string)
                {
                    AudioChannel channel = audioMixer.GetChannel((string)args[1]);
                    if(channel != null)
                    {
                        // Resets with a shorter fade than FadeOutChannel uses.
                        channel.FadeOutAndReset(0.5f);
                    }
                }
                break;
            }
            break;
            
        case 3:
            switch((string)args[0])
            {
            case DEFINITION_SET_VOICE:
                if(args[1] is int && args[2] is OpponentDefinition.Voice)
                {
                    // Only ids 0 and 1 are stored and other ids are ignored, unlike PlayVoice,
                    // which treats any non-zero id as player 1.
                    if((int)args[1] == 0)
                    {
                        Player0Voice = (OpponentDefinition.Voice)args[2];
                    }
                    else if((int)args[1] == 1)
                    {
                        Player1Voice = (OpponentDefinition.Voice)args[2];
                    }
                }
                break;

            // Mute flags are set on a bus or channel found by name; missing ones are skipped.
            case DEFINITION_SET_BUS_MUTE_VALUE:
                if(args[1] is string && args[2] is bool)
                {
                    AudioBus bus = audioMixer.GetBus((string)args[1]);
                    if(bus != null)
                    {
                        bus.Mute = (bool)args[2];
                    }
                }
                break;

            case DEFINITION_SET_CHANNEL_MUTE_VALUE:
                if(args[1] is string && args[2] is bool)
                {
                    AudioChannel channel = audioMixer.GetChannel((string)args[1]);
                    if(channel != null)
                    {
                        channel.Mute = (bool)args[2];
                    }
                }
                break;
            }
            break;
        }
    }

    private bool ValidateArguments(params object[] args)
    {
        // Only the first element is checked; each branch type-tests the rest.
        if(args[0] is string)
        {
            return true;
        }
        return false;
    }
    
    private string GetChannelName(AudioChannelDefinitions.AudioChannels channel)
    {
        switch(channel)
        {
        case AudioChannelDefinitions.AudioChannels.Ambience:
            return CHANNEL_AMBIENCE;
        case AudioChannelDefinitions.AudioChannels.FX:
            return CHANNEL_FX;
        case AudioChannelDefinitions.AudioChannels.FXSwing:
            return CHANNEL_FX_SWING;
        case AudioChannelDefinitions.AudioChannels.GUI:
            return CHANNEL_GUI;
        case AudioChannelDefinitions.AudioChannels.MenuMusic:
            return CHANNEL_MENU_MUSIC;
        case AudioChannelDefinitions.AudioChannels.Music:
            return CHANNEL_MUSIC;
        case AudioChannelDefinitions.AudioChannels.Narrator:
            return CHANNEL_NARRATOR;
        case AudioChannelDefinitions.AudioChannels.VO:
            return CHANNEL_VO;
        case AudioChannelDefinitions.AudioChannels.FocusFx:
            return CHANNEL_FOCUS_FX;
        }
        
        // Reached for an enum value that has no case here.
        return null;
    }

    /// <summary>
    /// Day and night variants share one intro, Shanghai_Night is the only Shanghai case, and
    /// unlisted arenas fall back to the Dojang intro.
    /// </summary>
    private string GetIntroMusic(Arena arena)
    {
        switch(arena)
        {
        case Arena.Iran:
        case Arena.Iran_Night:
            return MUSIC_IRAN_INTRO;
        case Arena.Korea:
        case Arena.Korea_Night:
            return MUSIC_KOREA_INTRO;
        case Arena.Mexico:
        case Arena.Mexico_Night:
            return MUSIC_MEXICO_INTRO;
        case Arena.Shanghai_Night:
            return MUSIC_SHANGHAI_INTRO;
        case Arena.USA:
            return MUSIC_USA_INTRO;
        case Arena.Tanzania:
            return MUSIC_TANZANIA_INTRO;
        case Arena.Dojang:
            return MUSIC_DOJANG_INTRO;
        case Arena.Rio:
            return MUSIC_RIO_INTRO;
        }
        return MUSIC_DOJANG_INTRO;
    }
    
    /// <summary>
    /// Rio reuses the Iran night ambience, and arenas without a case here, such as USA or Tanzania,
    /// get an empty name.
    /// </summary>
    private string GetAmbienceSound(Arena arena)
    {
        switch(arena)
        {
        case Arena.Iran:
            return AMBIENCE_IRAN_DAY;
        case Arena.Iran_Night:
        case Arena.Rio:
            return AMBIENCE_IRAN_NIGHT;
        case Arena.Mexico:
            return AMBIENCE_MEXICO_DAY;
        case Arena.Mexico_Night:
            return AMBIENCE_MEXICO_NIGHT;
        case Arena.Korea:
            return AMBIENCE_KOREA_DAY;
        case Arena.Korea_Night:
            return AMBIENCE_KOREA_NIGHT;
        case Arena.Dojang:
            return AMBIENCE_DOJANG;
        }
        
        return string.Empty;
    }
}
