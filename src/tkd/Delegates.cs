/*
 * Callback signatures: one gets a world with earlier arena events, one draws a sphere.
 */
using behavior;

namespace tkd
{
	public delegate void StateEventsCallback(World s, State.Arena.Event[] oldEvents);

	public delegate void DrawSphere(Real3 center, RealNumber radius);
}
