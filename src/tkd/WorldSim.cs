namespace tkd
{
    /// <summary>
    /// Steps a match one frame through its phases: Loading -> Countdown -> Arena -> Idle ->
    /// Countdown -> ... -> Scoreboard. Loading and Idle wait until both inputs carry
    /// Input2.ACTION_GOTO_COUNTDOWN; Arena runs ArenaSim, which ends rounds and the match.
    /// </summary>
    public static unsafe class WorldSim
    {
        public const int COUNTDOWN_FRAMES = 180;
        public const int START_POS = 1000;

        /// <summary>
        /// Returns a new World and leaves prev as it was, so a runner can simulate again from a
        /// stored frame.
        /// </summary>
        public static World Run(World prev, Input2 p0, Input2 p1)
        {
            var w = prev.Clone();
            var s = w.State;
            *w.Input(0) = p0;
            *w.Input(1) = p1;
            s->PhaseSimulated = s->PhaseNext;

            if (s->PhaseSimulated == SimulationPhase.Arena)
            {
                ArenaSim.Run(w);
                return w;
            }

            w.Arena()->EventCount = 0;
            switch (s->PhaseSimulated)
            {
                case SimulationPhase.None:
                case SimulationPhase.Loading:
                case SimulationPhase.Idle:
                    if (p0.Action == Input2.ACTION_GOTO_COUNTDOWN && p1.Action == Input2.ACTION_GOTO_COUNTDOWN)
                    {
                        ResetRound(w);
                        s->PhaseNext = SimulationPhase.Countdown;
                    }
                    break;
                case SimulationPhase.Countdown:
                    if (++s->CountdownFrame == COUNTDOWN_FRAMES)
                    {
                        s->PhaseNext = SimulationPhase.Arena;
                    }
                    break;
            }
            return w;
        }

        /// <summary>
        /// Puts both players apart, facing each other, idle, with full stamina; Score, Round and
        /// GoldenPoint stay.
        /// </summary>
        internal static void ResetRound(World w)
        {
            w.State->CountdownFrame = 0;
            var a = w.Arena();
            a->Frame = 0;
            a->EventCount = 0;
            a->Paused = false;
            for (int p = 0; p < 2; p++)
            {
                var score = w.Player(p)->Score;
                var stamina = w.Avatars[p].staminaConfig.maxAmount;
                *w.Player(p) = new State.Arena.Player
                {
                    Id = p,
                    Position = new Real3(p == 0 ? -START_POS : START_POS, 0, 0),
                    IsRight = p == 1,
                    Stamina = stamina,
                    StaminaMax = stamina,
                    Score = score,
                };
                ArenaSim.Play(w, p, MoveType.Idle);
            }
        }
    }
}
