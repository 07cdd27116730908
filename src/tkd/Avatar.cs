/*
 * Protobuf contract for an avatar: move references, colliders, bones, speeds, and stamina and
 * body-collider values kept when those fields are absent. The moves array is not serialized;
 * ArenaConfig fills it from moveRefs, and FindMove searches it.
 */
namespace tkd
{
    using System;
    using ProtoBuf;

    [ProtoContract]
    public class Avatar
    {
        [ProtoMember(1)]
        public MoveRef[] moveRefs = new MoveRef[0];
        [ProtoMember(2)]
        public AvatarCollider[] colliders = new AvatarCollider[0];
        [ProtoMember(3)]
        public string name;
        [ProtoMember(4)]
        public string[] bones;
        [ProtoMember(5)]
        public int forwardSpeed;
        [ProtoMember(6)]
        public int backwardSpeed;
        [ProtoMember(7)]
        public StaminaConfig staminaConfig = new StaminaConfig
        {
            maxAmount = 1000,
            recoverAmountPerFrame = 10,
            cooldownFrames = 60
        };
        public object userToken = null;
        public Move[] moves = new Move[0];
        [ProtoMember(10)]
        public RectCollider defaultBodyCollider = new RectCollider
        {
            rect = new Rect
            {
                center = new Real2(0, 750),
                size = new Real2(500, 1500)
            },
            rotation = 0,
            type = ColliderType.Body
        };


        /// <summary>
        /// Returns the first move of the given type in array order; with no match, or before moves
        /// is filled, it throws an Exception whose message is the move type name.
        /// </summary>
        public Move FindMove(MoveType moveType)
        {
            for (int j = 0; j < moves.Length; j++)
            {
                if (moves[j].type == moveType)
                {
                    return moves[j];
                }
            }

            throw new Exception(moveType.ToString());
        }
    }
}
