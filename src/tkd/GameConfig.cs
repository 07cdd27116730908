/*
 * Holds a build hash and an arena configuration, which the constructor creates.
 */
namespace tkd
{
    using ProtoBuf;

    public class GameConfig
    {
        public byte[] buildHash;
        public ArenaConfig arenaConfig;

        public GameConfig()
        {
            arenaConfig = new ArenaConfig();
        }
    }
}
