/*
 * Protobuf contract for one move: type and button, animation references, frame counts, stamina
 * costs, points, movement data, pushback, per-outcome modifier groups and power cost. anims is not
 * serialized; ArenaConfig fills it from animRefs in the same order.
 */
namespace tkd
{
    using ProtoBuf;

    [ProtoContract]
    public class Move
    {
        [ProtoMember(1)]
        public string name = "NewMove";
        [ProtoMember(2)]
        public MoveType type;
        [ProtoMember(3)]
        public MoveButton button;
        [ProtoMember(4)]
        public string[] animRefs = new string[0];
        [ProtoMember(5)]
        public int framesFeint;
        [ProtoMember(6)]
        public int framesTech;
        [ProtoMember(7)]
        public int framesContinue;
        [ProtoMember(8)]
        public int staminaTemporary;
        [ProtoMember(9)]
        public int staminaPermanent;
        [ProtoMember(10)]
        public int points;
        [ProtoMember(11, IsRequired=false)]
        public bool forward;
        [ProtoMember(12, IsRequired=false)]
        public bool backward;
        [ProtoMember(13, IsRequired=false)]
        public int movement;
        /// <summary>
        /// No initializer, so a move read without these fields has null arrays, unlike animRefs,
        /// which starts empty.
        /// </summary>
        [ProtoMember(14, IsRequired=false)]
        public RealNumber[] movementCurve;
        [ProtoMember(15, IsRequired=false)]
        public Keyframe[] movementKeyframes;
        /// <summary>
        /// 250 is the default: it is not written, and a move read without the field keeps the
        /// initializer's 250. Any other value, 0 too, is written.
        /// </summary>
        [ProtoMember(16, IsRequired=false), System.ComponentModel.DefaultValue(250)]
        public int pushback = 250;
        /// <summary>
        /// The modifier groups have no initializer and stay null when absent.
        /// </summary>
        [ProtoMember(17, IsRequired=false)]
        public MoveModifiersGroup onHit;
        [ProtoMember(18, IsRequired=false)]
        public MoveModifiersGroup onBlockCorrect;
        [ProtoMember(19, IsRequired=false)]
        public MoveModifiersGroup onBlockWrong;
        /// <summary>
        /// Fields are matched by tag number, not declaration order, so tag 21 before tag 20 changes
        /// nothing.
        /// </summary>
        [ProtoMember(21, IsRequired=false)]
        public MoveModifiersGroup onBlockNeutral;
        [ProtoMember(20, IsRequired=false)]
        public MoveModifiersGroup onMiss;
        [ProtoMember(30)]
        public int powerId;
        [ProtoMember(31)]
        public int powerCost;

        public Anim[] anims;
    }
}
