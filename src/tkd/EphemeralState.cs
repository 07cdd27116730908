/*
 * Wraps a World: SimulateNext returns the wrapper World.SimulateNextFrame gives for the next
 * frame, and explicit disposal frees the World through World.Free, throwing
 * SimulationSanityException if it was already freed.
 */
using System;

namespace tkd
{
	public class EphemeralState : IDisposable
	{
		private World w;

		public bool IsDisposed	{ get { return !this.w.MemoryAllocated; } }
		public World State 		{ get { return this.w; } }

		internal EphemeralState( World w )
		{
			this.w = w;
		}

		public EphemeralState SimulateNext( Input2 p0, Input2 p1 )
		{
			return this.w.SimulateNextFrame( p0, p1 );
		}

		void IDisposable.Dispose()
		{
			if ( this.IsDisposed ) {
				throw new SimulationSanityException( "Tried to dispose the same ephemeral state twice" );
			}

			World.Free( this.w );
			this.w = default( World );
		}
	}
}
