/*
 * Holds everything a frame needs in plain fixed-size fields, with numbered slots instead of arrays
 * so the struct has no references. World.Player and World.Event index from the addresses of
 * Player0 and Event0, so those slot fields must stay adjacent and in order. WorldSim.Run writes
 * the inputs and advances the phases, and ResetRound rewrites both players but keeps Score.
 */
namespace tkd
{
    /// <summary>
    /// The whole simulated state of a match, blittable so a World can keep it in unmanaged memory
    /// and copy it byte for byte.
    /// </summary>
    public unsafe struct State
    {
        /// <summary>
        /// Byte size of the struct, the same amount World allocates and copies for each frame.
        /// </summary>
        public static int Size => sizeof(State);

        public SimulationPhase PhaseSimulated;
        /// <summary>
        /// WorldSim.Run copies PhaseNext into PhaseSimulated at the start of each frame, so a phase
        /// change set during one frame takes effect on the next.
        /// </summary>
        public SimulationPhase PhaseNext;
        public Input2 Input0, Input1;
        /// <summary>
        /// Frames spent in the Countdown phase.
        /// </summary>
        public int CountdownFrame;
        public Arena ArenaState;

        public struct Arena
        {
            public int Frame;
            public int EventCount;
            public bool Paused;
            public int Round;
            public bool GoldenPoint;
            public Player Player0, Player1;
            /// <summary>
            /// Valid indexes for World.Event are 0 to 15.
            /// </summary>
            public Event Event0, Event1, Event2, Event3, Event4, Event5, Event6, Event7,
                Event8, Event9, Event10, Event11, Event12, Event13, Event14, Event15;

            public enum EventType
            {
                AttackHit,
                AttackStarted,
                AttackBlocked,
                AttackNotEnoughStamina,
                Hit,
                HitBlocked,
                HitBlockedSuccess,
                HitBlockedFail,
                FocusStarted,
                FocusAttacks,
                ClinchAttacker,
                ClinchTarget,
                ClinchPushSwing,
                ClinchPushedAway,
                GoldenPointStarted,
            }

            public struct Event
            {
                public EventType EventType;
                public int Player;
                public int PlayerCollider;
                public int PlayerPowerAttack;
            }

            public struct Player
            {
                /// <summary>
                /// ResetRound sets Id to the player's index and places player 0 at x = -1.0 and
                /// player 1 at x = 1.0 with IsRight set. It fills Stamina and StaminaMax from the
                /// avatar's config.
                /// </summary>
                public int Id;
                public Real3 Position;
                public bool IsRight;
                public bool IsAttacking;
                public MovePlay Move;
                public MovePlay MovePrevious;
                public KeyState KeyForward, KeyBackward, KeyBlock, KeyLow, KeyHigh, KeyPower;
                public int TimerStun;
                public int TimerContinue;
                public int Push;
                public int Stamina;
                public int StaminaMax;
                public int StaminaFramesUntilRecharge;
                public int Power;
                public int Score;

                /// <summary>
                /// The frames FrameFrom..FrameTo of anim AnimIndex of move MoveIndex, indexes into
                /// the avatar's moves and that move's anims.
                /// </summary>
                public struct MovePlay
                {
                    public int FrameTo;
                    public int FrameFrom;
                    public int FrameCurrent;
                    public int MoveIndex;
                    public int AnimIndex;
                }
            }
        }
    }
}
