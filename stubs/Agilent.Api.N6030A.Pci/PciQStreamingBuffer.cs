// Stand-in for the PCI driver and its boards: a streaming buffer over a byte array.
namespace Agilent.Api.N6030A.Pci
{
	/// <summary>
	/// A streaming buffer over a byte array, starting at offset 0.
	/// </summary>
	class PciQStreamingBuffer : InternalStreamingBuffer
	{
		private byte[] _Bytes;
		private int _Length;

		public PciQStreamingBuffer(byte[] bytes, int length)
		{
			_Bytes = bytes;
			_Length = length;
		}

		public byte this[int index]
		{
			get { return _Bytes[index]; }
			set { _Bytes[index] = value; }
		}

		public byte[] Bytes
		{
			get { return _Bytes; }
		}

		public bool IsAllocated
		{
			get { return _Bytes != null; }
		}

		public int Offset
		{
			get { return 0; }
		}

		public int Length
		{
			get { return _Length; }
		}

		public void Free()
		{
			_Bytes = null;
		}
	}
}
