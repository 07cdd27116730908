/*
 * Builds AiPlayer instances from named brain-config text resources; the debug variant reads a YAML
 * resource whose name field selects the config to load.
 */
namespace tkd_ai_player
{
    public class DebugAiPlayerConfig
    {
        public string name;
    }

    public static class AiPlayerCreator
    {

        public static AiPlayer CreatePlayer(tkd.ArenaConfig arenaConfig, int iAmPlayerIndex, ITextResourceRepository repository, string name)
        {
            var brainConfig = AvatarBrainConfigLoader.Load(repository, name);
            // The brain seed is fixed at 99 for every player created here.
            return new AiPlayer(arenaConfig, brainConfig, iAmPlayerIndex, 99);
        }

        public static AiPlayer CreateDebugAiPlayer(tkd.ArenaConfig arenaConfig, int iAmPlayerIndex, ITextResourceRepository repository)
        {
            var str = repository.LoadText("ai_player/debug");
            var config = yaml.YamlDeserializer.Deserialize<DebugAiPlayerConfig>(str);
            return CreatePlayer(arenaConfig, iAmPlayerIndex, repository, config.name);
        }
    }
}
