/*
 * Protobuf-serializable data for avatars and animation: colliders tied to a bone with offset and
 * radius, per-frame bone poses with rectangle colliders, moves referenced by name, and
 * attacker/target modifier pairs. Each member's tag fixes its wire number.
 */
using ProtoBuf;

namespace tkd
{
	[ProtoContract]
	public struct AvatarCollider
	{
		[ProtoMember(1)]
		public string name;
		[ProtoMember(2)]
		public int bone;
		[ProtoMember(3)]
		public Real3 offset;
		[ProtoMember(4)]
		public RealNumber radius;
		[ProtoMember(5)]
		public AvatarColliderMode mode;

	}

	[ProtoContract]
	public enum AvatarColliderMode
	{
		Attack,
		Target
	}

	[ProtoContract]
	public struct AnimBone
	{
		[ProtoMember(1)]
		public Real3 position;
		[ProtoMember(2)]
		public Real4 rotation;
		[ProtoMember(3)]
		public Real3 positionRoot;
	}

	[ProtoContract]
	public struct AnimFrame
	{
		[ProtoMember(1)]
		public AnimFrameMode mode;
		/// <summary>
		/// Tag 2 is skipped, so bones use tag 3 and colliders tag 4; changing these numbers would
		/// stop existing serialized frames from reading back.
		/// </summary>
		[ProtoMember(3)]
		public AnimBone[] bones;
		[ProtoMember(4)]
		public RectCollider[] colliders;
	}

	[ProtoContract]
	public enum AnimFrameMode
	{
		Windup,
		Active,
		Recovery
	}

	[ProtoContract]
	public struct MoveRef
	{
		[ProtoMember(1)]
		public string name;
	}

	[ProtoContract]
	public enum ColliderType
	{
		Body,
		HitBox,
		AttackBox
	}

	[ProtoContract]
	public struct MoveModifiersGroup
	{
		[ProtoMember(1)]
		public MoveModifiers attacker;
		[ProtoMember(2)]
		public MoveModifiers target;
	}

	[ProtoContract]
	public enum MoveButton
	{
		None,
		Low,
		High
	}
}
