using tkd;

namespace tkd_ai_brain
{
    /// <summary>
    /// What the brain perceives on one frame: both avatars, the frame and their distance in metres.
    /// </summary>
    public class GameState
    {
        public EphemeralState arenaState;
        public ArenaConfig arenaConfig;
        public int frame;
        public AvatarState me;
        public AvatarState opponent;
        public float avatarDistance;
    }
}
