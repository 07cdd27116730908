using ProtoBuf;

namespace tkd
{
    [ProtoContract]
    public class StaminaConfig
    {
        [ProtoMember(1)]
        public int maxAmount;
        [ProtoMember(2)]
        public int recoverAmountPerFrame;
        [ProtoMember(3)]
        public int cooldownFrames;
        /// <summary>
        /// Below this stamina the avatar idles with IdleNoStamina.
        /// </summary>
        [ProtoMember(4)]
        public int lowIdleAmount;
    }
}
