/*
 * Assertion helpers that throw SimulationSanityException on a false condition. The Conditional
 * attribute removes every call, arguments included, unless EnableSanityCheck is defined where the
 * caller is compiled.
 */
using System;
using System.Diagnostics;

namespace tkd
{
	public static class Sanity
	{
		[Conditional( "EnableSanityCheck" )]
		public static void Assert( bool condition )
		{
			if ( !condition ) {
				throw new SimulationSanityException();
			}
		}

		[Conditional( "EnableSanityCheck" )]
		public static void Assert( bool condition, string error )
		{
			if ( !condition ) {
				throw new SimulationSanityException( error );
			}
		}

		/// <summary>
		/// The message is built only on failure, e.g. expression "x&gt;0", error "x={0}" and args 5
		/// give "SOURCE: x&gt;0, EVAL: x=5".
		/// </summary>
		[Conditional( "EnableSanityCheck" )]
		public static void Assert( bool condition, string expression, string error, params object[] args )
		{
			if ( !condition ) {
				throw new SimulationSanityException( string.Format( "SOURCE: {0}, EVAL: {1}", expression, string.Format( error, args ) ) );
			}
		}
	}

	public class SimulationSanityException : Exception
	{
		public SimulationSanityException() {}
		public SimulationSanityException( string msg ) : base( msg ) {}
	}
}
