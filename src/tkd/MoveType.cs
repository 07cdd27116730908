/*
 * Numbers each kind of avatar move with fixed values for protobuf serialization; 11 and 13 have no
 * member, so the numbering has gaps.
 */
using behavior;

namespace tkd
{
	[global::ProtoBuf.ProtoContract]
	public enum MoveType : int
	{
		Idle = 0,
		Attack = 1,
		Tech = 2,
		TechAttack = 3,
		DodgeIdle = 4,
		DodgeBack = 5,
		DodgeForward = 6,
		DodgeAttack = 7,
		Hit = 8,
		Forward = 9,
		Backward = 10,

		Block = 12,
		IdleNoStamina = 14,
		IntroBow = 15,
		AttackStaminaFail = 16,
		ClinchPush = 17,
		ClinchPushed = 18,
		PowerAttack = 19,
		Dance = 20,
	}
}
