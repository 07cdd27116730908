using System.Collections.Generic;
using behavior;

namespace tkd_ai_brain
{
    /// <summary>
    /// Decides one wish a frame from two behaviour trees: defence watches the opponent's attacks
    /// and reacts (evade or block); tactics punishes openings, keeps away when tired, attacks,
    /// fakes, closes in, wanders and waits. After both update, the triggered leaves are read in
    /// the order block, attack, defence's move, tactics' moves, and cleared.
    /// </summary>
    public class AvatarBrain
    {
        public enum WantAction
        {
            DoNothing,
            AttackLow,
            AttackHigh,
            AttackForwardHigh,
            AttackForwardLow,
            AttackBackwardHigh,
            AttackBackwardLow,
            Forward,
            Backward,
            Block,
            BlockHigh,
            BlockLow,
        }

        // Metres between the avatars at which each attack of the shipped avatar still lands.
        const float ATTACK_DISTANCE = 1.15f;
        static readonly Dictionary<WantAction, float> attackDistances = new Dictionary<WantAction, float>
        {
            { WantAction.AttackForwardHigh, 1.3f },
            { WantAction.AttackForwardLow, 1.3f },
            { WantAction.AttackBackwardHigh, 1.05f },
        };
        const float FAKE_ATTACK_DISTANCE = 2.0f;
        const float SAFE_DISTANCE = 2.5f;
        const uint FAKE_STEP_FRAMES = 4;

        BrainConfig config;
        Selector<GameState> defence;
        Selector<GameState> tactics;
        List<SetBlockType> blocks = new List<SetBlockType>();
        List<SetAttackType> attacks = new List<SetAttackType>();
        List<behavior.Action<GameState>> moves = new List<behavior.Action<GameState>>();

        public AvatarBrain(BrainConfig config, uint seed)
        {
            this.config = config;
            BehaviorBlackboard.Random = new PseudoRandom(seed);
            defence = BuildDefence();
            tactics = BuildTactics();
        }

        public void Reset()
        {
            defence.Reset();
            tactics.Reset();
            ClearLeaves();
        }

        public WantAction Think(GameState state)
        {
            defence.Update(state);
            tactics.Update(state);

            var want = WantAction.DoNothing;
            if (blocks.Exists(l => l.Triggered))
            {
                // Block and a height pressed together from idle start an attack, so the guard
                // goes up first.
                want = state.me.mode == AvatarState.Mode.Blocking ? BehaviorBlackboard.BlockType : WantAction.Block;
            }
            else if (attacks.Exists(l => l.Triggered) && CanAfford(state, BehaviorBlackboard.AttackType))
            {
                want = BehaviorBlackboard.AttackType;
            }
            else
            {
                var move = moves.Find(l => l.Triggered);
                if (move is MoveToAction)
                    want = ((MoveToAction)move).WantAction;
                else if (move is MoveTowardsAction)
                    want = WantAction.Forward;
                else if (move is MoveAwayAction)
                    want = WantAction.Backward;
            }

            ClearLeaves();
            return want;
        }

        /// <summary>
        /// An attack the stamina can't pay for would only play AttackStaminaFail.
        /// </summary>
        static bool CanAfford(GameState state, WantAction attack)
        {
            var move = NervousSystem.GetMoveFromInput(state.me.avatar, attack);
            return System.Math.Abs(move.staminaTemporary) + System.Math.Abs(move.staminaPermanent) <= state.me.player.Stamina;
        }

        void ClearLeaves()
        {
            blocks.ForEach(l => l.Clear());
            attacks.ForEach(l => l.Clear());
            moves.ForEach(l => l.Clear());
        }

        /// <summary>
        /// Waits for an opponent's attack, lets PreDefenseReactionTime pass, then evades
        /// (ChanceEvade, not into a corner), blocks (ChanceBlock) or lets the attack come.
        /// </summary>
        Selector<GameState> BuildDefence()
        {
            var evade = Sequence(new ChanceNode<GameState>(config.ChanceEvade), new SetEscapeGotoPoint(),
                new Inverter<GameState>(new MoveToPointIsInCorner()), Move(new MoveToAction()));
            var block = Sequence(new ChanceNode<GameState>(config.ChanceBlock),
                Sequence(true, Block(), new RandomFrameSpanTimer(BlockingSpan())));
            var reaction = Priority(true, evade, block, new RandomFrameSpanTimer(BlockingSpan()));

            var watch = new SequenceSelector<GameState>();
            watch.Add(new WaitForBlockWindow());
            watch.Add(new Timer(watch, reaction, config.PreDefenseReactionTime));

            // This root resets the reaction's timer once a reaction is over.
            var root = new RandomPrioritySelector<GameState>();
            root.Add(watch);
            return root;
        }

        /// <summary>
        /// The first branch that holds runs; a running branch goes on until it ends. A failed roll
        /// of a chance locks its branch until some branch succeeds.
        /// </summary>
        Selector<GameState> BuildTactics()
        {
            var root = new PrioritySelector<GameState>(true);

            var focus = Sequence(true, new IsOpponentFocusRecovering());
            focus.Add(Roll(config.ChanceFocusCounter, focus));
            focus.Add(Attack(focus));
            root.Add(focus);

            var stunned = Sequence(true, new OpponentIsStunned());
            stunned.Add(new Timer(stunned, Sequence(Roll(config.ChanceFollowThroughAttack, stunned), Attack(stunned)), config.PostBlockReactionTime));
            root.Add(stunned);

            var recovering = Sequence(true, new IsOpponentRecovering(), new Inverter<GameState>(new IsOpponentFocusRecovering()));
            recovering.Add(new Timer(recovering, Attack(recovering), config.PostAttackReactionTime));
            root.Add(recovering);

            var maxAdvantage = config.MaximumStaminaAdvantage.Value;
            root.Add(Sequence(new OpponentHasStaminaAdvantage(maxAdvantage), new SetSafeSweetspotPoint(SAFE_DISTANCE),
                new Inverter<GameState>(new MoveToPointIsInCorner()), Move(new MoveToAction()),
                Until(new Inverter<GameState>(new OpponentHasStaminaAdvantage(maxAdvantage)))));

            var attack = Sequence(true);
            attack.Add(Attack(attack));
            root.Add(attack);

            // A fake steps in and out; it is likelier within attack range than outside it.
            var fake = Sequence(new OpponentInVicinity(FAKE_ATTACK_DISTANCE));
            fake.Add(Priority(false,
                Sequence(InAttackRange(), new ChanceNode<GameState>(Scale(config.ChanceFakeAttack, config.FakeAttackIncreaseModifier))),
                Sequence(new Inverter<GameState>(InAttackRange()), new ChanceNode<GameState>(Scale(config.ChanceFakeAttack, config.FakeAttackDecreaseModifier))),
                new Inverter<GameState>(new LockNode<GameState>(fake))));
            fake.Add(Sequence(true, Move(new MoveTowardsAction()), new RandomFrameSpanTimer(Span(FAKE_STEP_FRAMES, FAKE_STEP_FRAMES))));
            fake.Add(Sequence(true, Move(new MoveAwayAction()), new RandomFrameSpanTimer(Span(FAKE_STEP_FRAMES, FAKE_STEP_FRAMES))));
            fake.Add(new LowerFakeAttackChance());
            root.Add(fake);

            var approach = Sequence(true);
            approach.Add(Roll(config.ChanceAttack, approach));
            approach.Add(new Inverter<GameState>(InAttackRange()));
            approach.Add(Move(new MoveTowardsAction()));
            root.Add(approach);

            var wander = Sequence();
            wander.Add(Roll(config.ChanceRandomMovement, wander));
            wander.Add(new SetRandomGotoPoint());
            wander.Add(Move(new MoveToAction()));
            root.Add(wander);

            var wait = config.RandomWaitTime;
            root.Add(new RandomFrameSpanTimer(Span(wait.Minimum.Value, wait.Maximum.Value - wait.Minimum.Value + 1)));
            return root;
        }

        /// <summary>
        /// In range for the attack type in use and a roll of ChanceAttack, in either order, then
        /// the attack.
        /// </summary>
        Node<GameState> Attack(Selector<GameState> owner)
        {
            var gate = new RandomSequenceSelector<GameState>();
            gate.Add(InAttackRange());
            gate.Add(Roll(config.ChanceAttack, owner));
            var leaf = new SetAttackType(config);
            attacks.Add(leaf);
            return Sequence(true, gate, leaf);
        }

        Node<GameState> InAttackRange()
        {
            return new OpponentInVicinityForAttack(ATTACK_DISTANCE, attackDistances);
        }

        /// <summary>
        /// Succeeds with the chance; a failed roll locks owner, a branch of the root.
        /// </summary>
        static Node<GameState> Roll(Chance chance, Selector<GameState> owner)
        {
            return Priority(false, new ChanceNode<GameState>(chance), new Inverter<GameState>(new LockNode<GameState>(owner)));
        }

        /// <summary>
        /// Blocks for PreActiveBlocking frames and up to PostActiveBlocking more.
        /// </summary>
        FrameCountSpan BlockingSpan()
        {
            return Span(config.PreActiveBlocking.Value, config.PostActiveBlocking.Value + 1);
        }

        static FrameCountSpan Span(uint minimum, uint delta)
        {
            return new FrameCountSpan { minimum = new FrameCount { Value = minimum }, delta = new FrameCount { Value = delta } };
        }

        static Chance Scale(Chance chance, float modifier)
        {
            return new Chance { Value = System.Math.Min(100, (uint)(chance.Value * modifier)) };
        }

        Node<GameState> Block()
        {
            var leaf = new SetBlockType(config);
            blocks.Add(leaf);
            return leaf;
        }

        behavior.Action<GameState> Move(behavior.Action<GameState> leaf)
        {
            moves.Add(leaf);
            return leaf;
        }

        static Node<GameState> Until(Node<GameState> node)
        {
            var until = new UntilSuccess<GameState>();
            until.Add(node);
            return until;
        }

        static PrioritySelector<GameState> Priority(bool prioritizeRunning, params Node<GameState>[] nodes)
        {
            var selector = new PrioritySelector<GameState>(prioritizeRunning);
            foreach (var node in nodes)
                selector.Add(node);
            return selector;
        }

        static SequenceSelector<GameState> Sequence(params Node<GameState>[] nodes)
        {
            return Sequence(false, nodes);
        }

        static SequenceSelector<GameState> Sequence(bool alwaysIterateByOrder, params Node<GameState>[] nodes)
        {
            var selector = new SequenceSelector<GameState>(alwaysIterateByOrder);
            foreach (var node in nodes)
                selector.Add(node);
            return selector;
        }
    }
}
