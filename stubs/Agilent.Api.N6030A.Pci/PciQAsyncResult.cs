// Stand-in for the PCI driver and its boards: one operation on a simulated board.
using System;
using System.Threading;

namespace Agilent.Api.N6030A.Pci
{
	/// <summary>
	/// An operation on a simulated board; a register read carries its value, a stream read its
	/// destination.
	/// </summary>
	class PciQAsyncResult : IAsyncResult
	{
		private object _AsyncState;
		private ManualResetEvent _Event = new ManualResetEvent(false);
		public uint Value;
		public InternalStreamingBuffer Buffer;
		public int Offset;
		public int Count;

		public PciQAsyncResult(object asyncState)
		{
			_AsyncState = asyncState;
		}

		public void Complete()
		{
			_Event.Set();
		}

		public object AsyncState
		{
			get { return _AsyncState; }
		}

		public WaitHandle AsyncWaitHandle
		{
			get { return _Event; }
		}

		public bool CompletedSynchronously
		{
			get { return false; }
		}

		public bool IsCompleted
		{
			get { return _Event.WaitOne(0); }
		}
	}
}
