/*
 * Advances a two-player fighting match by one simulation tick over shared World state reached
 * through pointers, and answers queries about each player's current move. Run drives a fixed order
 * each tick: clear the event buffer, read keys, count down timers, apply pending push, advance
 * animations, run per-player input logic, resolve attack collisions, recompute sides, emit clinch
 * events and check for round end. Moves and animations are selected by index into each avatar's
 * move and anim arrays, and most decisions read the current move type from those indexes. Events
 * raised during the tick are appended to the arena's event buffer.
 */
using System;
using System.Collections.Generic;

namespace tkd
{
    public static unsafe class ArenaSim
    {
        /// <summary>
        /// Length of a round in ticks. It is mutable at runtime, and SetDefaultArenaFrames puts it
        /// back to 3600. Rounds 0 and 1 end on the tick where Frame equals it exactly.
        /// </summary>
        public static int ARENA_FRAMES = 3600;

        /// <summary>
        /// Horizontal bounds enforced by SetPos: any x outside them is clamped and the overshoot is
        /// returned.
        /// </summary>
        public const int MIN_POS = -3000;
        public const int MAX_POS = 3000;
        /// <summary>
        /// Maximum distance a pending Push moves a player per tick. A Push of 250 is spent as 100,
        /// 100 and 50 over three ticks.
        /// </summary>
        public const int PUSH_PER_FRAME = 100;
        /// <summary>
        /// If the focus wind-up is released after fewer frames than this, the first focus animation
        /// (anim 1) is used. Otherwise the second (anim 2) is used.
        /// </summary>
        public const int FOCUS_ATTACK_FRAME_CHECK = 20;

        /// <summary>
        /// Animation indexes within the Block move: a start, three held guards chosen by high/low
        /// input, and three reactions played by AttackBlocked.
        /// </summary>
        private const int BLOCK_START = 0;
        private const int BLOCK_IDLE_HIGH = 1;
        private const int BLOCK_IDLE_MID = 2;
        private const int BLOCK_IDLE_LOW = 3;
        private const int BLOCK_SUCCESS = 4;
        private const int BLOCK_NEUTRAL = 5;
        private const int BLOCK_FAIL = 6;

        /// <summary>
        /// Upper bound that UpdateStamina clamps the recharge delay to. AdjustStamina may raise the
        /// delay above it until the next clamp.
        /// </summary>
        public const int MAX_STAMINA_RECHARGE_DELAY = 60;

        public static void SetDefaultArenaFrames()
        {
            ARENA_FRAMES = 3600; 
        }

        public static World Run(World w)
        {
            // Events belong to a single tick. The count is reset and the first ten slots cleared
            // before anything can append, so a paused tick reports no events.
            w.Arena()->EventCount = 0;
            for (int i = 0; i < 10; i++)
            {
                w.Event(i)->EventType = State.Arena.EventType.AttackHit;
                w.Event(i)->Player = 0;
                w.Event(i)->PlayerCollider = 0;
                w.Event(i)->PlayerPowerAttack = 0;
            }

            // Returning here happens before the frame counter advances, so no timer, input or
            // animation changes while paused.
            if (w.Arena()->Paused)
            {
                return w;
            }

            // The frame is incremented first so the key updates and the round-end check see this
            // tick's number.
            w.Arena()->Frame++;

            // Each phase runs for player 0 and then player 1 before the next phase starts. Both
            // players are therefore animated before either reads input.
            UpdateKeys(w, 0);
            UpdateKeys(w, 1);
            
            UpdateTimers(w, 0);
            UpdateTimers(w, 1);

            Push(w, 0);
            Push(w, 1);
            
            Animate(w, 0);
            Animate(w, 1);
            
            PlayerLogic(w, 0);
            PlayerLogic(w, 1);
            
            // Collision can swap positions in a clinch, so sides are recomputed afterwards. The
            // round check runs last so that points scored this tick count.
            Collision(w);
            
            UpdatePlayerSides(w);

            CheckClinchAnimation(w);

            CheckIfArenaIsDone(w);
            
            return w;
        }

        /// <summary>
        /// Raises the clinch swing and pushed-away events when the clinch animations reach fixed
        /// frame numbers. It changes no state, and because FrameCurrent advances one per tick, each
        /// event fires once per play.
        /// </summary>
        private static void CheckClinchAnimation(World w)
        {
            // push back others in a clinch once animation is done
            for (int i = 0; i < w.Avatars.Length; i++)
            {
                if (GetPlayingMoveType(w, i) == MoveType.ClinchPushed)
                {
                    if (w.Player(i)->Move.FrameCurrent == 36)
                    {
                        AddEvent(w, new State.Arena.Event()
                        {
                            EventType = State.Arena.EventType.ClinchPushedAway,
                            Player = i
                        });
                    }
                } 
                else if (GetPlayingMoveType(w, i) == MoveType.ClinchPush)
                {
                    if (w.Player(i)->Move.FrameCurrent == 25)
                    {
                        AddEvent(w, new State.Arena.Event()
                        {
                            EventType = State.Arena.EventType.ClinchPushSwing,
                            Player = i
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same test as IsLowOnStamina, exposed publicly.
        /// </summary>
        public static bool IsStaminaLow(World w, int p)
        {
            return w.Player(p)->Stamina < w.Avatars[p].staminaConfig.lowIdleAmount;
        }

        /// <summary>
        /// Forward and backward are stored relative to facing. When the player is on the right,
        /// ButtonBackward feeds KeyForward and ButtonForward feeds KeyBackward, so ApplyAttack and
        /// UpdateMovement behave the same from either side. Each key state is updated with the
        /// current frame number.
        /// </summary>
        private static void UpdateKeys(World w, int p)
        {
            if (w.Player(p)->IsRight)
            {
                w.Player(p)->KeyForward = w.Player(p)->KeyForward.Update(w.Input(p)->ButtonBackward, w.Arena()->Frame);
                w.Player(p)->KeyBackward = w.Player(p)->KeyBackward.Update(w.Input(p)->ButtonForward, w.Arena()->Frame);
            }
            else
            {
                w.Player(p)->KeyForward = w.Player(p)->KeyForward.Update(w.Input(p)->ButtonForward, w.Arena()->Frame);
                w.Player(p)->KeyBackward = w.Player(p)->KeyBackward.Update(w.Input(p)->ButtonBackward, w.Arena()->Frame);
            }

            w.Player(p)->KeyBlock = w.Player(p)->KeyBlock.Update(w.Input(p)->ButtonBlock, w.Arena()->Frame);
            w.Player(p)->KeyLow = w.Player(p)->KeyLow.Update(w.Input(p)->ButtonLow, w.Arena()->Frame);
            w.Player(p)->KeyHigh = w.Player(p)->KeyHigh.Update(w.Input(p)->ButtonHigh, w.Arena()->Frame);
            w.Player(p)->KeyPower = w.Player(p)->KeyPower.Update(w.Input(p)->ButtonPower, w.Arena()->Frame);
        }

        /// <summary>
        /// Both timers count down by one per tick and stop at zero. IsStunned and CanContinue read
        /// them.
        /// </summary>
        private static void UpdateTimers(World w, int p)
        {
            w.Player(p)->TimerStun = Math.Max(0, w.Player(p)->TimerStun - 1);
            w.Player(p)->TimerContinue = Math.Max(0, w.Player(p)->TimerContinue - 1);
        }

        /// <summary>
        /// Spends pending Push toward zero by at most PUSH_PER_FRAME per tick; its sign gives the
        /// direction in player space. The movement passes push=true, so any amount lost at a wall
        /// is added to the opponent's Push. Push is reduced by the full step even when MovePlayer
        /// does not move the player because the bodies would overlap.
        /// </summary>
        private static void Push(World w, int p)
        {
            if (w.Player(p)->Push > 0)
            {
                MovePlayer(w, p, Math.Min(PUSH_PER_FRAME, w.Player(p)->Push), true, true);
                w.Player(p)->Push -= PUSH_PER_FRAME;
                w.Player(p)->Push = Math.Max(0, w.Player(p)->Push);
            }
            else if (w.Player(p)->Push < 0)
            {
                MovePlayer(w, p, Math.Max(-PUSH_PER_FRAME, w.Player(p)->Push), false, true);
                w.Player(p)->Push += PUSH_PER_FRAME;
                w.Player(p)->Push = Math.Min(0, w.Player(p)->Push);
            }
        }

        /// <summary>
        /// Moves player p along x in player space, where a positive amount is toward the opponent's
        /// side. The move is all or nothing: if both players have a body collider and p's collider
        /// at the new position would intersect the opponent's, p does not move. A player without a
        /// body collider this frame is not checked.
        /// </summary>
        private static void MovePlayer(World w, int p, int amount, bool forward, bool push)
        {
            if (amount == 0)
            {
                return;
            }

            // There are only two players, so the opponent is the other index.
            int op = 1 - p;

            // Note: All calculations are done in real space, but stored as player space IsRight == true
            if (w.Player(p)->IsRight)
            {
                // Example: a player on the right with amount 100 is tested and placed at x - 100.
                amount = -amount;
            }

            if (FindBodyCollider(w, p, out var myBodyCollider) &&
                FindBodyCollider(w, op, out var otherBodyCollider))
            {
                // Only the mover's rectangle is shifted; the opponent is tested where they stand.
                var myColliderRotated = myBodyCollider.rect.GetCorners(
                    (Real2)(w.Player(p)->Position + new Real3(amount, 0, 0)),
                    myBodyCollider.rotation,
                    w.Player(p)->IsRight);
                var otherColliderRotated = otherBodyCollider.rect.GetCorners(
                    w.Player(op)->Position,
                    otherBodyCollider.rotation,
                    w.Player(op)->IsRight);

                if (RectCorners.Intersects(myColliderRotated, otherColliderRotated))
                {
                    return;
                }
            }

            // SetPos clamps to the arena. Its overshoot is handed to the opponent only for
            // push-driven movement, so walking or curve movement into a wall is simply clamped.
            var pushAmountLeft = SetPos(w, p, w.Player(p)->Position + new Real3(amount, 0, 0));
            if (push)
            {
                AdjustPush(w, op, pushAmountLeft);
            }
        }

        /// <summary>
        /// Returns the avatar's default body collider when the current animation asks for it.
        /// Otherwise it returns the first Body collider on the current frame. It returns false with
        /// a default value when the frame has no Body collider, and MovePlayer then skips the
        /// overlap check.
        /// </summary>
        private static bool FindBodyCollider(World w, int p, out RectCollider c)
        {
            if (GetPlayingAnim(w, p).defaultCollider)
            {
                c = w.Avatars[p].defaultBodyCollider;
                return true;
            }
            
            var f = GetPlayingFrame(w, p);
            if (f.colliders != null)
            {
                for (int i = 0; i < f.colliders.Length; i++)
                {
                    if (f.colliders[i].type == ColliderType.Body)
                    {
                        c = f.colliders[i];
                        return true;
                    }
                }
            }

            c = default;
            return false;
        }

        /// <summary>
        /// Clamps x to MIN_POS..MAX_POS, truncating it to an integer, and zeroes y and z. The
        /// returned overshoot is negative at either wall: x -3050 gives -50, and x 3080 gives -80.
        /// Inside the bounds it is 0.
        /// </summary>
        private static int SetPos(World w, int p, Real3 pos)
        {
            int leftToPush;
            if ((int) pos.x < MIN_POS)
            {
                leftToPush = (int)(pos.x - MIN_POS);
            }
            else if ((int) pos.x > MAX_POS)
            {
                leftToPush = (int)(MAX_POS - pos.x);
            }
            else
            {
                leftToPush = 0;
            }

            w.Player(p)->Position = new Real3(Math.Clamp((int) pos.x, MIN_POS, MAX_POS), 0, 0);

            return leftToPush;
        }

        /// <summary>
        /// When a move ends, the player drops to an idle chosen by stamina. The exception is a
        /// finished focus wind-up (PowerAttack anim 0), which launches the first focus attack.
        /// Otherwise the current move advances one frame. IsMoveDone becomes true only when
        /// FrameCurrent reaches FrameTo, so the last frame shows for one tick before the switch.
        /// </summary>
        private static void Animate(World w, int p)
        {
            if (IsMoveDone(w, p))
            {
                // Clearing the flag here ends an attack that ran its full length without
                // colliding.
                SetAttacking(w, p, false);

                if (GetPlayingMoveType(w, p) == MoveType.PowerAttack &&
                    w.Player(p)->Move.AnimIndex == 0)
                {
                    ApplyFocusAttack(w, p);
                }
                else if (IsLowOnStamina(w, p))
                {
                    Play(w, p, MoveType.IdleNoStamina);
                }
                else
                {
                    Play(w, p, MoveType.Idle);
                }
            }
            else
            {
                AnimateOneFrame(w, p);
            }
        }

        /// <summary>
        /// Advances the frame counter. If the move has a movement curve, it also moves the player
        /// by the curve value sampled at the move's progress. Example: FrameFrom 0, FrameTo 10,
        /// FrameCurrent 5 and a five-entry curve give perc 0.5 and index 0.5 × 4 = 2, so curve[2]
        /// is applied. A fractional index truncates to the lower entry.
        /// </summary>
        private static void AnimateOneFrame(World w, int p)
        {
            var m = GetPlayingMove(w, p);
            var a = GetPlayingFrame(w, p);
            var player = w.Player(p);

            player->Move.FrameCurrent++;
            
            if (m.movementCurve != null)
            {
                var frames = new RealNumber((w.Player(p)->Move.FrameTo - w.Player(p)->Move.FrameFrom) * RealNumber.ONE);
                var frame = new RealNumber((w.Player(p)->Move.FrameCurrent - w.Player(p)->Move.FrameFrom) * RealNumber.ONE);
                var perc = frame / frames;
                
                var lastCurveIndex = (RealNumber) (Math.Max(0, m.movementCurve.Length - 1) * RealNumber.ONE);
                var curveIndex = perc * lastCurveIndex;
                var moveAmount = m.movementCurve[curveIndex.fixedPoint / RealNumber.ONE];
                // Curve movement uses push=false, so it never hands overshoot to the opponent.
                MovePlayer(w, p, moveAmount.fixedPoint / RealNumber.ONE, moveAmount.fixedPoint > 0, false);
            }
        }

        /// <summary>
        /// The Play overloads all lead to the last one. A MoveType is resolved through FindMove, a
        /// missing anim index means anim 0, and a missing range means the whole animation from
        /// frame 0 to its last index.
        /// </summary>
        internal static void Play(World w, int p, MoveType t)
        {
            Play(w, p, w.Avatars[p].FindMove(t));
        }

        private static void Play(World w, int p, MoveType t, int a)
        {
            Play(w, p, w.Avatars[p].FindMove(t), a);
        }

        private static void Play(World w, int p, Move m)
        {
            Play(w, p, m, 0);
        }

        private static void Play(World w, int p, Move m, int a)
        {
            Play(w, p, m, m.anims[a]);
        }

        private static void Play(World w, int p, Move m, Anim a)
        {
            Play(w, p, m, a, 0, a.frames.Length - 1);
        }

        /// <summary>
        /// Saves the replaced move in MovePrevious and stores the new move as indexes found with
        /// Array.IndexOf. The m and a passed in must therefore be the instances held in the
        /// avatar's arrays. FrameCurrent starts at from and is an absolute frame index into the
        /// animation.
        /// </summary>
        private static void Play(World w, int p, Move m, Anim a, int from, int to)
        {
            w.Player(p)->MovePrevious = w.Player(p)->Move;
            w.Player(p)->Move = new State.Arena.Player.MovePlay
            {
                FrameTo = to,
                FrameFrom = from,
                FrameCurrent = from,
                MoveIndex = GetMoveIndex(w, p, m),
                AnimIndex = GetAnimIndex(m, a),
            };
        }

        /// <summary>
        /// A stunned player skips all input for the tick, including stamina recovery. Attack is
        /// handled before block and movement so that a move started this tick changes what the
        /// later checks see. A freshly started attack is not one of CanMove's move types, so the
        /// player does not also walk that tick.
        /// </summary>
        private static void PlayerLogic(World w, int p)
        {
            if (IsStunned(w, p)) return;
            
            UpdateStamina(w, p);

            UpdateAttack(w, p);
            UpdateBlock(w, p);
            UpdateMovement(w, p);
        }

        /// <summary>
        /// Walks only when exactly one of forward and backward is held and block is not. The first
        /// tick plays anim 0 of Forward or Backward; after that ends, anim 1 is replayed each time
        /// it finishes. The avatar's speed is applied every tick, whatever the animation frame.
        /// </summary>
        private static void UpdateMovement(World w, int p)
        {
            var type = GetPlayingMoveType(w, p);
            
            if (CanMove(w, p) &&
                w.Player(p)->KeyForward ^ w.Player(p)->KeyBackward &&
                !w.Player(p)->KeyBlock)
            {
                if (w.Player(p)->KeyForward)
                {
                    if (type != MoveType.Forward)
                    {
                        Play(w, p, MoveType.Forward, 0);
                    }
                    else if (IsMoveDone(w, p))
                    {
                        Play(w, p, MoveType.Forward, 1);
                    }

                    // Walking uses push=false, so a wall simply clamps the position.
                    MovePlayer(w, p, w.Avatars[p].forwardSpeed, true, false);
                }
                else if (w.Player(p)->KeyBackward)
                {
                    if (type != MoveType.Backward)
                    {
                        Play(w, p, MoveType.Backward, 0);
                    }
                    else if (IsMoveDone(w, p))
                    {
                        Play(w, p, MoveType.Backward, 1);
                    }

                    MovePlayer(w, p, w.Avatars[p].backwardSpeed, false, false);
                }
            }
        }

        /// <summary>
        /// Stamina recovers only on ticks when the delay is zero; otherwise the delay counts down
        /// by one. Example: an attack that added 30 to the delay stops recovery for the next 30
        /// ticks.
        /// </summary>
        private static void UpdateStamina(World w, int p)
        {
            // Clamping first limits any delay built up by AdjustStamina to
            // MAX_STAMINA_RECHARGE_DELAY and removes negative values.
            w.Player(p)->StaminaFramesUntilRecharge = Math.Clamp(w.Player(p)->StaminaFramesUntilRecharge,
                0, MAX_STAMINA_RECHARGE_DELAY);
            
            if (w.Player(p)->StaminaFramesUntilRecharge == 0)
            {
                AdjustStamina(w, p, w.Avatars[p].staminaConfig.recoverAmountPerFrame, 0);
            }
            else
            {
                w.Player(p)->StaminaFramesUntilRecharge = Math.Max(w.Player(p)->StaminaFramesUntilRecharge - 1, 0);
            }
        }

        /// <summary>
        /// Stamina is clamped to 0..StaminaMax. The recharge amount is added to the delay without
        /// bounds here; UpdateStamina clamps it on the next tick.
        /// </summary>
        private static void AdjustStamina(World w, int p, int amount, int recharge)
        {
            w.Player(p)->Stamina =
                Math.Clamp(w.Player(p)->Stamina + amount, 0, w.Player(p)->StaminaMax);

            w.Player(p)->StaminaFramesUntilRecharge += recharge;
        }

        private static bool IsLowOnStamina(World w, int p)
        {
            return w.Player(p)->Stamina < w.Avatars[p].staminaConfig.lowIdleAmount;
        }

        /// <summary>
        /// Blocking requires the key down, some stamina and no stun. The player must also be free
        /// (move done, idle or walking) or already blocking, so an attack in progress cannot be
        /// cancelled into a block.
        /// </summary>
        private static bool WantsBlock(World w, int p)
        {
            return w.Player(p)->KeyBlock.IsDown &&
                   w.Player(p)->Stamina > 0 &&
                   !IsStunned(w, p) &&
                   ((IsMoveDone(w, p) || IsIdle(w, p) || IsMoving(w, p)) || IsBlocking(w, p));
        }

        /// <summary>
        /// While blocking, the Block move's staminaTemporary and one tick of recharge delay are
        /// added every tick. UpdateStamina runs first and lowers the delay by one, so the delay
        /// stays at least 1 and stamina recovers on at most the first blocking tick. If WantsBlock
        /// fails, the block drops straight to Idle.
        /// </summary>
        private static void UpdateBlock(World w, int p)
        {
            if (IsBlocking(w, p))
            {
                AdjustStamina(w, p, GetPlayingMove(w, p).staminaTemporary, 1);

                if (WantsBlock(w, p))
                {
                    var type = GetPlayingMoveType(w, p);
                    var index = w.Player(p)->Move.AnimIndex;
                    var target = BLOCK_IDLE_MID;

                    // High or low alone picks the high or low guard. Neither or both pick the mid
                    // guard.
                    if (w.Input(p)->ButtonHigh ^ w.Input(p)->ButtonLow)
                    {
                        if (w.Input(p)->ButtonHigh)
                        {
                            target = BLOCK_IDLE_HIGH;
                        }
                        else
                        {
                            target = BLOCK_IDLE_LOW;
                        }
                    }

                    if (type == MoveType.Block)
                    {
                        // The held guard loops by replaying itself when it ends. Any other Block
                        // anim, including the start and the three reactions, is replaced by the
                        // target guard on the next tick the block is still wanted.
                        if (index == target)
                        {
                            if (IsMoveDone(w, p))
                            {
                                Play(w, p, MoveType.Block, index);

                            }
                        }
                        else
                        {
                            Play(w, p, MoveType.Block, target);
                        }
                    }
                    else
                    {
                        Play(w, p, MoveType.Block, BLOCK_START);
                    }
                }
                else
                {
                    Play(w, p, MoveType.Idle);
                }
            }
            else
            {
                if (WantsBlock(w, p))
                {
                    // Entering a block always begins with the start animation.
                    Play(w, p, MoveType.Block, BLOCK_START);
                }
            }
        }

        /// <summary>
        /// Outside an attack window, the only action here is finishing the focus wind-up. Inside
        /// one, a power press takes priority over a normal attack that tick.
        /// </summary>
        private static void UpdateAttack(World w, int p)
        {
            if (IsStunned(w, p))
            {
                return;
            }

            // CanAttack also allows AttackStaminaFail, so a player can retry straight after a
            // failed attempt.
            if (CanAttack(w, p))
            {
                if (w.Player(p)->KeyPower.WasPressed)
                {
                    var powerMove = w.Avatars[p].FindMove(MoveType.PowerAttack);
                    // The check needs both stamina parts, but only staminaTemporary is applied
                    // now. The focus attack that follows goes through PlayAttack at zero cost.
                    // Example: temporary -20 and permanent -10 require 30 stamina but change it by
                    // -20.
                    var staminaCost = Math.Abs(powerMove.staminaTemporary) + Math.Abs(powerMove.staminaPermanent);
                    
                    if (w.Player(p)->Stamina >= staminaCost)
                    {
                        // Recovery is delayed for the whole wind-up animation plus the avatar's
                        // cooldown.
                        AdjustStamina(w, p, powerMove.staminaTemporary, powerMove.anims[0].frames.Length + w.Avatars[p].staminaConfig.cooldownFrames);
                        Play(w, p, MoveType.PowerAttack, 0);
                        AddEvent(w, new State.Arena.Event()
                        {
                            EventType = State.Arena.EventType.FocusStarted,
                            Player = p
                        });
                    }
                    else
                    {
                        Play(w, p, MoveType.AttackStaminaFail);
                        AddEvent(w, new State.Arena.Event()
                        {
                            Player = p,
                            EventType = State.Arena.EventType.AttackNotEnoughStamina,
                        });
                    }
                    
                    // Returning here stops a normal attack from starting on the same tick as a
                    // power press, whether the press succeeded or failed.
                    return;
                }
                
                // Runs on every tick the player can attack. ApplyAttack does nothing when no
                // button combination matches.
                ApplyAttack(w, p);
            }
            else
            {
                // During the wind-up (anim 0), releasing power or reaching the end fires the focus
                // attack. Fewer than FOCUS_ATTACK_FRAME_CHECK frames played gives anim 1;
                // otherwise it gives anim 2. Example: a release after 12 frames gives anim 1 (3
                // points on a hit), and after 25 frames gives anim 2 (4 points). If PlayerLogic is
                // skipped for stun, Animate fires anim 1 instead once the wind-up ends.
                if (GetPlayingMoveType(w, p) == MoveType.PowerAttack && GetPlayingAnimIndex(w, p) == 0)
                {
                    if (w.Player(p)->KeyPower.WasReleased || IsMoveDone(w, p))
                    {
                        ApplyFocusAttack(w, p, GetFramesPlayed(w, p) < FOCUS_ATTACK_FRAME_CHECK);
                    }
                }
            }
        }

        private static bool CanAttack(World w, int p)
        {
            return (IsIdle(w, p) || IsMoving(w, p) || CanContinue(w, p)) || GetPlayingMoveType(w, p) == MoveType.AttackStaminaFail;
        }

        private static void ApplyFocusAttack(World w, int p)
        {
            ApplyFocusAttack(w, p, true);
        }

        /// <summary>
        /// PlayAttack skips the stamina check for PowerAttack, plays the anim, sets attacking and
        /// raises AttackStarted. This method then raises FocusAttacks and another AttackStarted.
        /// </summary>
        private static void ApplyFocusAttack(World w, int p, bool first)
        {
            PlayAttack(w, p, w.Avatars[p].FindMove(MoveType.PowerAttack), first ? 1 : 2);
            SetAttacking(w, p, true);
            AddEvent(w, new State.Arena.Event()
            {
                EventType = State.Arena.EventType.FocusAttacks,
                Player = p,
            });
            AddEvent(w, new State.Arena.Event()
            {
                Player = p,
                EventType = State.Arena.EventType.AttackStarted,
                PlayerCollider = 0,
            });
        }

        /// <summary>
        /// Starts attack anim a of m if stamina covers both stamina parts. Only the temporary part
        /// is applied, and recharge is delayed for the animation length plus cooldown. PowerAttack
        /// moves cost nothing here because the wind-up has already paid. A null move does nothing,
        /// which is how ApplyAttack reports no match. Without enough stamina, the player plays
        /// AttackStaminaFail.
        /// </summary>
        private static void PlayAttack(World w, int p, Move m, int a)
        {
            if (m != null)
            {
                var staminaCost = Math.Abs(m.staminaTemporary) + Math.Abs(m.staminaPermanent);
                var tempStaminaCost = m.staminaTemporary;

                if (m.type == MoveType.PowerAttack)
                {
                    staminaCost = 0;
                    tempStaminaCost = 0;
                }

                if (w.Player(p)->Stamina >= staminaCost)
                {
                    Play(w, p, m, a);
                    AdjustStamina(w, p, tempStaminaCost, m.anims[a].frames.Length + w.Avatars[p].staminaConfig.cooldownFrames);
                    SetAttacking(w, p, true);
                    AddEvent(w, new State.Arena.Event()
                    {
                        Player = p,
                        EventType = State.Arena.EventType.AttackStarted,
                        PlayerCollider = 0,
                    });
                }
                else
                {
                    Play(w, p, MoveType.AttackStaminaFail);
                    AddEvent(w, new State.Arena.Event()
                    {
                        Player = p,
                        EventType = State.Arena.EventType.AttackNotEnoughStamina,
                    });
                }
            }
        }

        /// <summary>
        /// Picks the first Attack in the avatar's move list whose forward and backward flags equal
        /// the current direction keys and whose High or Low button is held. List order decides when
        /// several match, for example when both buttons are held.
        /// </summary>
        private static void ApplyAttack(World w, int p)
        {
            Move m = null;
            foreach (var move in w.Avatars[p].moves)
            {
                if (move.type == MoveType.Attack && move.forward == w.Player(p)->KeyForward && move.backward == w.Player(p)->KeyBackward)
                {
                    if (move.button == MoveButton.High && w.Player(p)->KeyHigh)
                    {
                        m = move;
                        break;
                    }
                    
                    if (move.button == MoveButton.Low && w.Player(p)->KeyLow)
                    {
                        m = move;
                        break;
                    }
                }
            }
            
            PlayAttack(w, p, m, 0);
        }

        private static Move FindPowerMove(World w, int p, int powerIndex)
        {
            return Array.Find(w.Avatars[p].moves, m => m.type == MoveType.PowerAttack && m.powerId == 0);
        }

        private static void AdjustPower(World w, int p, int amount)
        {
            w.Player(p)->Power += amount;
        }

        /// <summary>
        /// All intersections for both attackers are collected before any is resolved, so both
        /// attacks are tested against the same positions and frames. A blocking target takes the
        /// block path. Otherwise a hit applies only while the attacker is still attacking, so once
        /// one hit clears the flag, further collider pairs from that attacker are dropped.
        /// </summary>
        private static void Collision(World w)
        {
            var intersections = new List<Intersection>();
            ResolveIntersections(w, 0, intersections);
            ResolveIntersections(w, 1, intersections);

            for (int i = 0; i < intersections.Count; i++)
            {
                var intersection = intersections[i];
                if (IsBlocking(w, intersection.Target))
                {
                    AttackBlocked(w, intersection);
                }
                else if (IsAttacking(w, intersection.Attacker))
                {
                    AttackHit(w, intersection);
                }
            }
        }

        /// <summary>
        /// One overlapping collider pair: attacker and target player indexes plus collider indexes
        /// into their current frames. It can be turned into an event carrying either side's
        /// collider.
        /// </summary>
        private struct Intersection
        {
            public int Attacker;
            public int AttackerCollider;
            public int Target;
            public int TargetCollider;

            public State.Arena.Event ToAttackEvent(State.Arena.EventType type)
            {
                return new State.Arena.Event
                {
                    Player = Attacker,
                    PlayerCollider = AttackerCollider,
                    EventType = type
                };
            }

            public State.Arena.Event ToTargetEvent(State.Arena.EventType type)
            {
                return new State.Arena.Event
                {
                    Player = Target,
                    PlayerCollider = TargetCollider,
                    EventType = type
                };
            }
        }

        /// <summary>
        /// Only a non-stunned, attacking player a is tested. Every AttackBox on a's frame is
        /// checked against every HitBox on the opponent's frame in world space, using each player's
        /// position and facing. Every overlapping pair is added, so one attack can produce several
        /// entries.
        /// </summary>
        private static void ResolveIntersections(World w, int a, List<Intersection> result)
        {
            var d = 1 - a;

            if (IsStunned(w, a))
            {
                return;
            }

            if (!IsAttacking(w, a))
            {
                return;
            }

            var attackingColliderFrame = GetPlayingFrame(w, a);
            var defendingColliderFrame = GetPlayingFrame(w, d);

            if (attackingColliderFrame.colliders == null ||
                defendingColliderFrame.colliders == null)
            {
                return;
            }

            for (int i = 0; i < attackingColliderFrame.colliders.Length; i++)
            {
                var attackCollider = attackingColliderFrame.colliders[i];
                if (attackCollider.type != ColliderType.AttackBox) continue;

                for (int j = 0; j < defendingColliderFrame.colliders.Length; j++)
                {
                    var defenceCollider = defendingColliderFrame.colliders[j];
                    if (defenceCollider.type != ColliderType.HitBox) continue;

                    var attackRect = attackCollider.rect.GetCorners(w.Player(a)->Position, attackCollider.rotation,
                        w.Player(a)->IsRight);
                    var defenceRect = defenceCollider.rect.GetCorners(w.Player(d)->Position, defenceCollider.rotation,
                        w.Player(d)->IsRight);

                    if (RectCorners.Intersects(attackRect, defenceRect))
                    {
                        result.Add(new Intersection
                        {
                            Attacker = a,
                            Target = d,
                            AttackerCollider = i,
                            TargetCollider = j,
                        });
                    }
                }
            }
        }

        /// <summary>
        /// The players swap positions, both stop attacking, and the attacker scores for the move in
        /// use. Then both play clinch animations and sides are recomputed, which also flips the
        /// Push signs. The onHit modifiers are read after the attacker has switched to ClinchPush,
        /// so they come from that move, while the score comes from the clinching attack.
        /// </summary>
        private static void PerformClinch(World w, Intersection i)
        {
            var attackerPos = w.Player(i.Attacker)->Position;
            var targetPos = w.Player(i.Target)->Position;

            w.Player(i.Attacker)->Position = targetPos;
            w.Player(i.Target)->Position = attackerPos;
                    
            SetAttacking(w, i.Target, false);
            SetAttacking(w, i.Attacker, false);

            GiveScore(w, i.Attacker);
                    
            Play(w, i.Target, MoveType.ClinchPushed);
            Play(w, i.Attacker, MoveType.ClinchPush);

            // Sides are updated here, before the modifiers add push, so the pushback added next is
            // already in the new sides' player space.
            UpdatePlayerSides(w);
                   
            ApplyMoveModifiers(w, i.Target, GetPlayingMove(w, i.Attacker).onHit.target);
            ApplyMoveModifiers(w, i.Attacker, GetPlayingMove(w, i.Attacker).onHit.attacker);
                
            AddEvent(w, i.ToAttackEvent(State.Arena.EventType.ClinchAttacker));
            AddEvent(w, i.ToTargetEvent(State.Arena.EventType.ClinchTarget));
        }

        /// <summary>
        /// Adds the modifier's power, pushback and stun to player p and adjusts stamina without
        /// touching the recharge delay. Push spends the pushback over later ticks.
        /// </summary>
        private static void ApplyMoveModifiers(World w, int p, MoveModifiers m)
        {
            AdjustPower(w, p, m.power);
            AdjustPush(w, p, m.pushback);
            AdjustStun(w, p, m.stun);
            AdjustStamina(w, p, m.stamina, 0);
        }

        /// <summary>
        /// A clinch goes through even against a block. Otherwise the target's raw buttons decide:
        /// holding only the matching button is a correct block, and holding the opposite one (even
        /// together with the matching one) is a wrong block. Anything else is neutral. Example: a
        /// High attack against a target holding both high and low counts as wrong.
        /// </summary>
        private static void AttackBlocked(World w, Intersection i)
        {
            if (IsClinching(w, i.Attacker))
            {
                PerformClinch(w, i);
                return;
            }
            
            var b = GetPlayingMove(w, i.Attacker).button;
            
            bool correct = false;
            bool wrong = false;

            switch (b)
            {
                case MoveButton.High:
                    correct = w.Input(i.Target)->ButtonHigh && !w.Input(i.Target)->ButtonLow;
                    break;
                case MoveButton.Low:
                    correct = w.Input(i.Target)->ButtonLow && !w.Input(i.Target)->ButtonHigh;
                    break;
            }
            
            switch (b)
            {
                case MoveButton.High:
                    wrong = w.Input(i.Target)->ButtonLow;
                    break;
                case MoveButton.Low:
                    wrong = w.Input(i.Target)->ButtonHigh;
                    break;
            }
            
            AddEvent(w, i.ToAttackEvent(State.Arena.EventType.AttackBlocked));
            
            // Both players are stunned for the frames the attack had left. Example: FrameTo 30 and
            // FrameCurrent 22 add 8 stun frames to each player.
            AdjustStun(w, i.Target, GetFramesRemaining(w, i.Attacker));
            AdjustStun(w, i.Attacker, GetFramesRemaining(w, i.Attacker));

            if (correct) // blocked
            {
                ApplyMoveModifiers(w, i.Target, GetPlayingMove(w, i.Attacker).onBlockCorrect.target);
                ApplyMoveModifiers(w, i.Attacker, GetPlayingMove(w, i.Attacker).onBlockCorrect.attacker);

                Play(w, i.Target, MoveType.Block, BLOCK_SUCCESS);
                AddEvent(w, i.ToTargetEvent(State.Arena.EventType.HitBlockedSuccess));
            }
            else if (wrong) // missblocked
            {
                ApplyMoveModifiers(w, i.Target, GetPlayingMove(w, i.Attacker).onBlockWrong.target);
                ApplyMoveModifiers(w, i.Attacker, GetPlayingMove(w, i.Attacker).onBlockWrong.attacker);

                Play(w, i.Target, MoveType.Block, BLOCK_FAIL);
                AddEvent(w, i.ToTargetEvent(State.Arena.EventType.HitBlockedFail));
            }
            else // blocked neutral
            {
                ApplyMoveModifiers(w, i.Target, GetPlayingMove(w, i.Attacker).onBlockNeutral.target);
                ApplyMoveModifiers(w, i.Attacker, GetPlayingMove(w, i.Attacker).onBlockNeutral.attacker);

                Play(w, i.Target, MoveType.Block, BLOCK_NEUTRAL);
                AddEvent(w, i.ToTargetEvent(State.Arena.EventType.HitBlocked));
            }
            
            // Attacking is cleared on both sides after the outcome so that the attack cannot
            // register again.
            SetAttacking(w, i.Target, false);
            SetAttacking(w, i.Attacker, false);
        }

        /// <summary>
        /// Player 0 is on the right only when its truncated x is strictly greater, so equal
        /// positions put player 0 on the left. Push is stored in player space, so when the sides
        /// swap, both Push values are negated to keep each push heading the same real direction.
        /// </summary>
        private static void UpdatePlayerSides(World w)
        {
            var wasRight = w.Player(0)->IsRight;
            w.Player(0)->IsRight = (int) w.Player(0)->Position.x > (int) w.Player(1)->Position.x;
            w.Player(1)->IsRight = !w.Player(0)->IsRight;
            if (w.Player(0)->IsRight != wasRight)
            {
                w.Player(0)->Push = -w.Player(0)->Push;
                w.Player(1)->Push = -w.Player(1)->Push;
            }
        }

        private static bool IsInFocus(World w, int p)
        {
            return GetPlayingMoveType(w, p) == MoveType.PowerAttack && GetPlayingAnimIndex(w, p) == 0;
        }

        /// <summary>
        /// A clinch is handled as in AttackBlocked. If the target is winding up a focus attack, it
        /// counters with anim 2, the attacker is stunned until that animation's first active frame,
        /// and the attacker scores nothing. Otherwise the target plays a Hit reaction and is
        /// stunned for the attack's remaining frames.
        /// </summary>
        private static void AttackHit(World w, Intersection i)
        {
            if (IsClinching(w, i.Attacker))
            {
                PerformClinch(w, i);
                return;
            }
            
            SetAttacking(w, i.Attacker, false);
            SetAttacking(w, i.Target, false);

            // Target is now in power wind up, interrupt attack and do the focus attack instead.
            if (IsInFocus(w, i.Target))
            {
                ApplyFocusAttack(w, i.Target, false);
                // Set the stun of the attacker based on the defenders focus attack animation.
                var move = w.Avatars[i.Target].FindMove(MoveType.PowerAttack);
                // AdjustStun adds to any stun already present.
                AdjustStun(w, i.Attacker, move.anims[2].firstActiveFrame);
                return;
            }

            var m = GetPlayingMove(w, i.Attacker);
            
            SetAttacking(w, i.Target, false);
            SetAttacking(w, i.Attacker, false);
            
            // High attacks use Hit anim 0; any other button uses anim 1.
            var index = m.button == MoveButton.High ? 0 : 1;
            
            var hitMove = w.Avatars[i.Target].FindMove(MoveType.Hit);
            // The reaction plays from frame 0 up to the attacker's remaining frames, clamped to
            // the animation. Example: 8 frames remaining on a 20-frame Hit anim plays frames 0..8;
            // 30 remaining would play frames 0..19.
            Play(w, i.Target, hitMove, hitMove.anims[index], 0, Math.Clamp(GetFramesRemaining(w, i.Attacker), 0, hitMove.anims[index].frames.Length - 1));
            AdjustStun(w, i.Target, GetFramesRemaining(w, i.Attacker));

            ApplyMoveModifiers(w, i.Target, GetPlayingMove(w, i.Attacker).onHit.target);
            ApplyMoveModifiers(w, i.Attacker, GetPlayingMove(w, i.Attacker).onHit.attacker);
            
            // The attacker's move has not changed at this point, so GiveScore reads the attacking
            // move.
            GiveScore(w, i.Attacker);
            
            AddEvent(w, i.ToTargetEvent(State.Arena.EventType.Hit));
            AddEvent(w, i.ToAttackEvent(State.Arena.EventType.AttackHit));
        }

        /// <summary>
        /// Rounds 0 and 1 end on the exact tick Frame equals ARENA_FRAMES; the round number
        /// advances and the next phase is set to Idle. From round 2 on, time up with unequal scores
        /// moves to the Scoreboard phase. With equal scores, golden point starts once and raises
        /// its event, and play continues until the first tick on which the scores differ.
        /// </summary>
        private static void CheckIfArenaIsDone(World w)
        {
            if (w.Arena()->Round == 0 || w.Arena()->Round == 1)
            {
                if (w.Arena()->Frame == ARENA_FRAMES)
                {
                    w.Arena()->Round++;

                    w.State->PhaseNext = SimulationPhase.Idle;
                }
            }
            else
            {
                if (w.Arena()->Frame >= ARENA_FRAMES)
                {
                    if (w.Player(0)->Score == w.Player(1)->Score)
                    {
                        if (!w.Arena()->GoldenPoint)
                        {
                            w.Arena()->GoldenPoint = true;
                            AddEvent(w, new State.Arena.Event()
                            {
                                EventType = State.Arena.EventType.GoldenPointStarted,
                            });
                        }
                    }
                    else
                    {
                        w.State->PhaseNext = SimulationPhase.Scoreboard;
                    }
                }
            }
        }

        /// <summary>
        /// Push accumulates here and is spent over later ticks by Push.
        /// </summary>
        private static void AdjustPush(World w, int p, int amount)
        {
            w.Player(p)->Push += amount;
        }

        /// <summary>
        /// Stun stacks with any stun already left.
        /// </summary>
        private static void AdjustStun(World w, int p, int amount)
        {
            w.Player(p)->TimerStun += amount;
        }

        private static void SetAttacking(World w, int p, bool attacking)
        {
            w.Player(p)->IsAttacking = attacking;
        }

        /// <summary>
        /// A focus attack scores 3 from anim 1, 4 from anim 2 and nothing from the wind-up. Any
        /// other move scores its points value.
        /// </summary>
        private static void GiveScore(World w, int p)
        {
            if (GetPlayingMoveType(w, p) == MoveType.PowerAttack)
            {
                switch(GetPlayingAnimIndex(w, p))
                {
                    case 1: w.Player(p)->Score += 3; break;
                    case 2: w.Player(p)->Score += 4; break;
                }
            }
            else
            {
                w.Player(p)->Score += GetPlayingMove(w, p).points;
            }
        }
        
        public static bool CanContinue(World w, int p)
        {
            return w.Player(p)->TimerContinue > 0;
        }

        /// <summary>
        /// A low attack with the backward flag counts as a clinch, and both collision paths turn it
        /// into PerformClinch.
        /// </summary>
        public static bool IsClinching(World w, int p)
        {
            var m = GetPlayingMove(w, p);
            return m.type == MoveType.Attack && m.button == MoveButton.Low && m.backward;
        }
        
        /// <summary>
        /// True only once FrameCurrent equals FrameTo, that is, while the last frame of the range
        /// is showing.
        /// </summary>
        public static bool IsMoveDone(World w, int p)
        {
            return w.Player(p)->Move.FrameTo == w.Player(p)->Move.FrameCurrent;
        }

        public static bool IsStunned(World w, int p)
        {
            return w.Player(p)->TimerStun > 0;
        }

        public static bool IsAttacking(World w, int p)
        {
            return w.Player(p)->IsAttacking;
        }

        /// <summary>
        /// A stunned player in the Block move does not count as blocking, so hits on them go
        /// through AttackHit.
        /// </summary>
        public static bool IsBlocking(World w, int p)
        {
            return GetPlayingMoveType(w, p) == MoveType.Block &&
                   !IsStunned(w, p);
        }

        public static bool IsMoving(World w, int p)
        {
            var m = GetPlayingMoveType(w, p);
            return m == MoveType.Forward || m == MoveType.Backward;
        }

        public static bool IsIdle(World w, int p)
        {
            var m = GetPlayingMoveType(w, p);
            return m == MoveType.Idle || m == MoveType.IdleNoStamina;
        }

        /// <summary>
        /// Any finished move also allows movement, whatever its type.
        /// </summary>
        public static bool CanMove(World w, int p)
        {
            var mt = GetPlayingMoveType(w, p);
            return mt == MoveType.Idle ||
                   mt == MoveType.Forward ||
                   mt == MoveType.Backward ||
                   mt == MoveType.IdleNoStamina ||
                   mt == MoveType.AttackStaminaFail ||
                   IsMoveDone(w, p);
        }

        /// <summary>
        /// Counts frames left until FrameTo; it is 0 on the last frame.
        /// </summary>
        public static int GetFramesRemaining(World w, int p)
        {
            return w.Player(p)->Move.FrameTo - w.Player(p)->Move.FrameCurrent;
        }

        public static int GetFramesPlayed(World w, int p)
        {
            return w.Player(p)->Move.FrameCurrent - w.Player(p)->Move.FrameFrom;
        }

        public static Move GetPlayingMove(World w, int p)
        {
            return w.Avatars[p].moves[w.Player(p)->Move.MoveIndex];
        }

        public static MoveType GetPlayingMoveType(World w, int p)
        {
            return GetPlayingMove(w, p).type;
        }

        public static Anim GetPlayingAnim(World w, int p)
        {
            return GetPlayingMove(w, p).anims[w.Player(p)->Move.AnimIndex];
        }
        
        public static int GetPlayingAnimIndex(World w, int p)
        {
            return w.Player(p)->Move.AnimIndex;
        }

        /// <summary>
        /// FrameCurrent is used directly as the frame index, so FrameFrom..FrameTo must stay within
        /// the animation's frames.
        /// </summary>
        public static AnimFrame GetPlayingFrame(World w, int p)
        {
            return GetPlayingMove(w, p).anims[w.Player(p)->Move.AnimIndex].frames[w.Player(p)->Move.FrameCurrent];
        }

        public static int GetMoveIndex(World w, int p, Move m)
        {
            return Array.IndexOf(w.Avatars[p].moves, m);
        }

        public static int GetAnimIndex(Move m, Anim a)
        {
            return Array.IndexOf(m.anims, a);
        }

        /// <summary>
        /// Writes the event at slot EventCount and advances the count. The count is reset to zero
        /// at the start of each Run.
        /// </summary>
        private static void AddEvent(World w, State.Arena.Event ev)
        {
            *w.Event(w.Arena()->EventCount) = ev;
            w.Arena()->EventCount++;
        }
        
        public static float GetNormalizedAvatarPosition(World w, int p)
        {
            return GetNormalizedPosition(w.Player(p)->Position.x);
        }

        /// <summary>
        /// Maps MIN_POS..MAX_POS onto 0..1. With a 6000 span, x 0 gives 3000 / 6000 = 0.5, and x
        /// 1500 gives 0.75.
        /// </summary>
        public static float GetNormalizedPosition(RealNumber position)
        {
            var dist = Math.Abs(MIN_POS) + Math.Abs(MAX_POS);
            var visualPos = Math.Abs(MIN_POS) + position;
            return (float) (visualPos / (RealNumber) dist);
        }
        
        /// <summary>
        /// True while the current frame is before the animation's first active frame.
        /// </summary>
        public static bool CanActiveAttackBeBlockedInTheFuture(World w, int p)
        {
            return w.Player(p)->Move.FrameCurrent < GetPlayingAnim(w, p).firstActiveFrame;
        }
    }
}
