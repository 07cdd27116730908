/*
 * Simulation phases, serialized by protobuf and numbered from zero in declaration order.
 */
using ProtoBuf;

namespace tkd
{
	[ProtoContract]
	public enum SimulationPhase
	{
		None,
		Loading,
		Countdown,
		Arena,
		Idle,
		Scoreboard
	}
}
