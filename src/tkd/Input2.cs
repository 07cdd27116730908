/*
 * Packs one player's input for a frame into two bytes: an action code at offset 0 and a key
 * bitmask at offset 1. Button properties read and set single bits, and == and != compare both
 * bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace tkd
{
	[StructLayout(LayoutKind.Explicit)]
	public struct Input2
	{
		// One byte
		public const byte ACTION_NONE    = 0x00;

		public const byte ACTION_GOTO_COUNTDOWN = 0x66;

		/// <summary>
		/// Each key has a bit position and its mask, 1 shifted by that position; only the masks are
		/// used here, e.g. LOW 3 gives LOW_BIT 0x08.
		/// </summary>
		private const byte FWD = 0x00;
		private const byte FWD_BIT = 0x01;
		private const byte BWD = 0x01;
		private const byte BWD_BIT = 0x02;
		private const byte BLCK = 0x02;
		private const byte BLCK_BIT = 0x04;
		private const byte LOW = 0x03;
		private const byte LOW_BIT = 0x08;
		private const byte HGH = 0x04;
		private const byte HGH_BIT = 0x10;
		private const byte PWR = 0x05;
		private const byte PWR_BIT = 0x20;

		[FieldOffset(0)]
		public byte Action;
		[FieldOffset(1)]
		public byte Keys;

		public bool ButtonForward {
			get { return HasKey( FWD_BIT ); }
			set { SetKeysValue( FWD_BIT, value );  }
		}

		public bool ButtonBackward {
			get { return HasKey( BWD_BIT ); }
			set { SetKeysValue( BWD_BIT, value ); }
		}

		public bool ButtonBlock {
			get { return HasKey( BLCK_BIT ); }
			set { SetKeysValue( BLCK_BIT, value ); }
		}

		public bool ButtonLow {
			get { return HasKey( LOW_BIT ); }
			set { SetKeysValue( LOW_BIT, value ); }
		}

		public bool ButtonHigh {
			get { return HasKey( HGH_BIT ); }
			set { SetKeysValue( HGH_BIT, value ); }
		}

		public bool ButtonPower {
			get { return HasKey( PWR_BIT ); }
			set { SetKeysValue( PWR_BIT, value ); }
		}

		public static bool operator == ( Input2 a, Input2 b )
		{
			return AreEqual( a, b );
		}

		public static bool operator != ( Input2 a, Input2 b )
		{
			return !AreEqual( a, b );
		}

		private bool HasKey( byte bit )
		{
			// True only when every bit of the mask is set.
			return ( this.Keys & bit ) == bit;
		}

		private byte WithKey( byte bit )
		{
			return ( byte )( this.Keys | bit );
		}

		private static bool AreEqual( Input2 a, Input2 b )
		{
			return a.Action == b.Action && a.Keys == b.Keys;
		}

		/// <summary>
		/// Setting ORs the mask in; clearing ANDs with its complement, e.g. Keys 0x0C cleared with
		/// mask 0x04 leaves 0x08.
		/// </summary>
		private void SetKeysValue( byte mask, bool value )
		{
			if ( value ) 
				Keys |= mask;
			else 
				Keys = ( byte )( Keys & ~mask );
		}
	}
}
