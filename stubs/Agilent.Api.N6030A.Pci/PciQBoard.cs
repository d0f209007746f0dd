// Stand-in for the PCI driver and its boards: the state of one simulated board.
using System.Collections;
using System.Collections.Generic;

namespace Agilent.Api.N6030A.Pci
{
	/// <summary>
	/// A simulated board. The boards live as long as the process, so what one session writes is
	/// there for the next. Sessions lock the board while they use its state.
	/// </summary>
	class PciQBoard
	{
		/// <summary>
		/// Board 1 has a U1 revision below the one that reads the model number from page 1;
		/// board 2 has byte 1 of page 1 set to 0x0A.
		/// </summary>
		public static readonly PciQBoard[] Boards = {
			new PciQBoard("PCI0::1", 0x41310000, 0xFF),
			new PciQBoard("PCI0::2", 0x41320000, 0x0A) };

		public readonly Address Address;
		public readonly uint U1Revision;
		/// <summary>
		/// 4096 pages of 264 bytes, erased to 0xFF.
		/// </summary>
		public readonly byte[] Flash = new byte[1081344];
		/// <summary>
		/// Control values by member name and channel.
		/// </summary>
		public readonly Hashtable Controls = new Hashtable();
		public readonly Hashtable Registers = new Hashtable();
		/// <summary>
		/// Bytes streamed to U2 and not yet streamed back.
		/// </summary>
		public readonly Queue<byte> Fifo = new Queue<byte>();
		/// <summary>
		/// Stream reads waiting for bytes, in the order they began.
		/// </summary>
		public readonly List<PciQAsyncResult> Reads = new List<PciQAsyncResult>();
		/// <summary>
		/// Interrupt waits not yet completed.
		/// </summary>
		public readonly List<PciQAsyncResult> Waits = new List<PciQAsyncResult>();
		/// <summary>
		/// True when an interrupt was raised and no wait has taken it.
		/// </summary>
		public bool Interrupt;
		/// <summary>
		/// True once U2 has been given an image.
		/// </summary>
		public bool Configured;

		private PciQBoard(string address, uint u1Revision, byte modelByte)
		{
			Address = new Address(address);
			U1Revision = u1Revision;
			for (int i = 0; i < Flash.Length; i++)
				Flash[i] = 0xFF;
			Flash[264 + 1] = modelByte;
		}
	}
}
