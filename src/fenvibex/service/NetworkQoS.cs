/*
 * Three-value enum held in GameCharacter.NetworkQoS; Working is 0, the default.
 */
using ProtoBuf;

namespace fenvibex.service
{
    public enum NetworkQoS
    {
        Working,
        Stalling,
        Disconnected
    }
}
