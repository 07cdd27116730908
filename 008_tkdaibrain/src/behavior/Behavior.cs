using System.Collections.Generic;

namespace behavior
{
	public interface ITreeIterable<T>
	{
		IEnumerable<Node<T>> Nodes { get; }
	}

	/// <summary>
	/// Four 32-bit words of generator state in a value type, copied along with whatever holds it.
	/// </summary>
	public struct PseudoRandomState
	{
		public uint x;
		public uint y;
		public uint z;
		public uint w;
	}

	public enum Result
	{
		Fail,
		Success,
		Running,
	}
}
