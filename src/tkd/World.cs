using System.Runtime.InteropServices;

namespace tkd
{
    /// <summary>
    /// One simulated frame: the State in unmanaged memory and the two players' avatars. A copy of a
    /// World shares its memory; Clone makes a separate one, and Free releases it. default(World)
    /// holds no memory.
    /// </summary>
    public unsafe struct World
    {
        private State* state;

        public Avatar[] Avatars { get; private set; }

        public bool MemoryAllocated
        {
            get { return state != null; }
        }

        public State* State
        {
            get
            {
                if (state == null)
                {
                    throw new SimulationSanityException("World has no state memory");
                }
                return state;
            }
        }

        public State* StateUnchecked
        {
            get { return state; }
        }

        public State.Arena* Arena()
        {
            return &State->ArenaState;
        }

        public State.Arena.Player* Player(int p)
        {
            return &Arena()->Player0 + p;
        }

        public State.Arena.Event* Event(int i)
        {
            return &Arena()->Event0 + i;
        }

        public Input2* Input(int p)
        {
            return &State->Input0 + p;
        }

        private static World Allocate(Avatar[] avatars)
        {
            return new World
            {
                state = (State*)NativeMemory.AllocZeroed((nuint)sizeof(State)),
                Avatars = avatars,
            };
        }

        /// <summary>
        /// A world in the Loading phase with the round set up.
        /// </summary>
        public static World CreateDefault(GameConfig config)
        {
            var w = Allocate(new[] { config.arenaConfig.GetAvatarNew(0), config.arenaConfig.GetAvatarNew(1) });
            w.State->PhaseNext = SimulationPhase.Loading;
            WorldSim.ResetRound(w);
            return w;
        }

        public static void Free(World w)
        {
            NativeMemory.Free(w.state);
        }

        public World Clone()
        {
            var w = Allocate(Avatars);
            *w.state = *State;
            return w;
        }

        public EphemeralState CloneAsEphemeral()
        {
            return new EphemeralState(Clone());
        }

        public EphemeralState SimulateNextFrame(Input2 p0, Input2 p1)
        {
            return new EphemeralState(WorldSim.Run(this, p0, p1));
        }
    }
}
