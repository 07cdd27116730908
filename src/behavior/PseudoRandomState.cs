/*
 * Four unsigned 32-bit words held together as one value-type state.
 */
using System.Collections.Generic;

namespace behavior
{
	public struct PseudoRandomState
	{
		public uint x;
		public uint y;
		public uint z;
		public uint w;
	}
}
