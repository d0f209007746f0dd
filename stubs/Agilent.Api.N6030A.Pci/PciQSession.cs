// Stand-in for the PCI driver and its boards: a session on one simulated board.
using System;
using System.Runtime.CompilerServices;
using Agilent.Api.N6030A.Runtime;

namespace Agilent.Api.N6030A.Pci
{
	/// <summary>
	/// A session on one simulated board. Controls keep what was set; flash is a byte array; U2,
	/// once configured, has a register file, a loopback FIFO for streaming and an interrupt
	/// raised by each register write. Every operation but a stream read or an interrupt wait
	/// completes at once.
	/// </summary>
	class PciQSession : InternalN6030ASession
	{
		private PciQBoard _Board;

		public PciQSession(PciQBoard board)
		{
			_Board = board;
		}

		#region Helpers

		/// <summary>
		/// Gets the control of the calling member for a channel, input or ADC; unset is default.
		/// </summary>
		private T Get<T>(object index = null, [CallerMemberName] string name = null)
		{
			lock (_Board)
			{
				object value = _Board.Controls[name + ":" + index];
				return value == null ? default(T) : (T) value;
			}
		}

		/// <summary>
		/// Sets the control of the calling member for a channel, input or ADC.
		/// </summary>
		private void Set(object value, object index = null, [CallerMemberName] string name = null)
		{
			lock (_Board)
				_Board.Controls[name + ":" + index] = value;
		}

		private static PciQAsyncResult Completed(object asyncState)
		{
			PciQAsyncResult ar = new PciQAsyncResult(asyncState);
			ar.Complete();
			return ar;
		}

		private static void Wait(IAsyncResult asyncResult)
		{
			asyncResult.AsyncWaitHandle.WaitOne();
		}

		/// <summary>
		/// U2 answers nothing until it has been configured. Call with the board locked.
		/// </summary>
		private void CheckU2()
		{
			if (!_Board.Configured)
				throw new N6030AException(N6030AError.NoTargetResponse);
		}

		private static void CheckQword(int count)
		{
			if (count % 8 != 0)
				throw new N6030AException(N6030AError.NotQwordAligned);
		}

		/// <summary>
		/// Completes the stream reads, in order, that the FIFO holds enough bytes for.
		/// </summary>
		private void ServeReads()
		{
			while (_Board.Reads.Count > 0 && _Board.Fifo.Count >= _Board.Reads[0].Count)
			{
				PciQAsyncResult ar = _Board.Reads[0];
				_Board.Reads.RemoveAt(0);
				for (int i = 0; i < ar.Count; i++)
					ar.Buffer.Bytes[ar.Buffer.Offset + ar.Offset + i] = _Board.Fifo.Dequeue();
				ar.Complete();
			}
		}

		#endregion Helpers

		public override void Open()
		{
		}

		public override void Close()
		{
		}

		#region Controls

		public override double AmbientTemperature { get { return 31.5; } }
		public override double VirtexTemperature { get { return 47.0; } }
		public override double QuietusTemperature { get { return 42.5; } }

		public override bool AmbientTemperatureShutdown { get { return Get<bool>(); } set { Set(value); } }
		public override bool VirtexTemperatureShutdown { get { return Get<bool>(); } set { Set(value); } }
		public override bool QuietusTemperatureShutdown { get { return Get<bool>(); } set { Set(value); } }
		public override void QuietusPowerShutdown(int whichChannel, bool shutdown) { Set(shutdown, whichChannel); }
		public override bool QuietusPowerShutdown(int whichChannel) { return Get<bool>(whichChannel); }
		public override bool U2Reset { get { return Get<bool>(); } set { Set(value); } }
		public override uint U1Revision { get { return _Board.U1Revision; } }
		public override void TriggerRouting(int whichInputs, bool routeToAdc) { Set(routeToAdc, whichInputs); }
		public override bool TriggerRouting(int whichInputs) { return Get<bool>(whichInputs); }
		public override void TriggerThreshold(int whichInputs, double Dac) { Set(Dac, whichInputs); }
		public override double TriggerThreshold(int whichInputs) { return Get<double>(whichInputs); }
		public override void AdcPowerState(ushort whichAdc, ushort whichChannel, bool shutdown) { Set(shutdown, whichAdc + "," + whichChannel); }
		public override bool AdcPowerState(ushort whichAdc, ushort whichChannel) { return Get<bool>(whichAdc + "," + whichChannel); }

		/// <summary>
		/// A fixed reading for each ADC channel: a voltage, or as raw a 12-bit code of it.
		/// </summary>
		public override double ReadAdcChannel(ushort whichAdc, ushort whichChannel, bool raw)
		{
			double volts = 1.0 + whichAdc + whichChannel * 0.25;
			return raw ? Math.Round(volts / 5.0 * 4095) : volts;
		}

		/// <summary>
		/// Reads channels 1 to 4 of an ADC.
		/// </summary>
		public override double[] ScanAdcChannels(ushort whichAdc, bool raw)
		{
			double[] readings = new double[4];
			for (int i = 0; i < readings.Length; i++)
				readings[i] = ReadAdcChannel(whichAdc, (ushort) (i + 1), raw);
			return readings;
		}

		public override bool PxiRefEnabled { get { return Get<bool>(); } set { Set(value); } }
		public override bool ExtRefEnabled { get { return Get<bool>(); } set { Set(value); } }
		public override bool RefOutEnabled { get { return Get<bool>(); } set { Set(value); } }
		public override bool CroEnabled { get { return Get<bool>(); } set { Set(value); } }
		public override bool ExtSampleClockEnabled { get { return Get<bool>(); } set { Set(value); } }
		public override bool ExtSeqClockEnabled { get { return Get<bool>(); } set { Set(value); } }
		public override bool SyncClockPassthru { get { return Get<bool>(); } set { Set(value); } }
		public override bool SampleClockDividerEnabled { get { return Get<bool>(); } set { Set(value); } }
		public override ushort QuietusRefClockSelect { get { return Get<ushort>(); } set { Set(value); } }
		public override ushort SampleClockDivisor { get { return Get<ushort>(); } set { Set(value); } }

		public override void QuadDacReset(int Channel, bool Active) { Set(Active, Channel); }
		public override bool QuadDacReset(int Channel) { return Get<bool>(Channel); }
		public override void FilterInput(int Channel, bool Enable) { Set(Enable, Channel); }
		public override bool FilterInput(int Channel) { return Get<bool>(Channel); }
		public override void FilterOutput(int Channel, bool Enable) { Set(Enable, Channel); }
		public override bool FilterOutput(int Channel) { return Get<bool>(Channel); }
		public override void SingleEnded(int Channel, bool Enable) { Set(Enable, Channel); }
		public override bool SingleEnded(int Channel) { return Get<bool>(Channel); }
		public override void PlusOutputBias(int Channel, double Dac) { Set(Dac, Channel); }
		public override double PlusOutputBias(int Channel) { return Get<double>(Channel); }
		public override void MinusOutputBias(int Channel, double Dac) { Set(Dac, Channel); }
		public override double MinusOutputBias(int Channel) { return Get<double>(Channel); }
		public override void NarrowBandwidth(int Channel, bool Enable) { Set(Enable, Channel); }
		public override bool NarrowBandwidth(int Channel) { return Get<bool>(Channel); }
		public override void SingleEndedAmp(int Channel, bool Enable) { Set(Enable, Channel); }
		public override bool SingleEndedAmp(int Channel) { return Get<bool>(Channel); }
		public override void Vref(int Channel, double Dac) { Set(Dac, Channel); }
		public override double Vref(int Channel) { return Get<double>(Channel); }
		public override void SingleEndedOffset(int Channel, double Dac) { Set(Dac, Channel); }
		public override double SingleEndedOffset(int Channel) { return Get<double>(Channel); }

		public override bool Failsafe { get { return false; } }
		public override uint TestRegister { get { return Get<uint>(); } set { Set(value); } }
		public override void SoftwareRegister(int WhichOne, uint Value) { Set(Value, WhichOne); }
		public override uint SoftwareRegister(int WhichOne) { return Get<uint>(WhichOne); }
		public override int SpiTimeout { get { return Get<int>(); } set { Set(value); } }
		public override int U2Timeout { get { return Get<int>(); } set { Set(value); } }

		#endregion Controls

		#region Flash

		public override IAsyncResult BeginReadFlash(uint flashOffsetInBytes, uint numBytesToRead, byte[] bytes, uint offset, object asyncState)
		{
			lock (_Board)
				Array.Copy(_Board.Flash, flashOffsetInBytes, bytes, offset, numBytesToRead);
			return Completed(asyncState);
		}

		public override IAsyncResult BeginWriteFlash(uint flashOffsetInBytes, uint numBytesToWrite, byte[] bytes, uint offset, object asyncState)
		{
			lock (_Board)
				Array.Copy(bytes, offset, _Board.Flash, flashOffsetInBytes, numBytesToWrite);
			return Completed(asyncState);
		}

		public override void EndReadFlash(IAsyncResult asyncResult) { Wait(asyncResult); }
		public override void EndWriteFlash(IAsyncResult asyncResult) { Wait(asyncResult); }
		public override double GetReadFlashProgress(IAsyncResult asyncResult) { return asyncResult.IsCompleted ? 1.0 : 0.0; }
		public override double GetWriteFlashProgress(IAsyncResult asyncResult) { return asyncResult.IsCompleted ? 1.0 : 0.0; }

		#endregion Flash

		#region U2

		public override void ConfigureU2(byte[] bytes)
		{
			lock (_Board)
				_Board.Configured = true;
		}

		public override IAsyncResult BeginReadU2Register(ushort address, object asyncState)
		{
			lock (_Board)
			{
				CheckU2();
				PciQAsyncResult ar = Completed(asyncState);
				object value = _Board.Registers[address];
				ar.Value = value == null ? 0 : (uint) value;
				return ar;
			}
		}

		/// <summary>
		/// Stores the value and raises the U2 interrupt: the oldest wait takes it, or it stays
		/// raised for the next wait.
		/// </summary>
		public override IAsyncResult BeginWriteU2Register(ushort address, uint value, object asyncState)
		{
			lock (_Board)
			{
				CheckU2();
				_Board.Registers[address] = value;
				if (_Board.Waits.Count > 0)
				{
					_Board.Waits[0].Complete();
					_Board.Waits.RemoveAt(0);
				}
				else
					_Board.Interrupt = true;
				return Completed(asyncState);
			}
		}

		public override uint EndReadU2Register(IAsyncResult asyncResult)
		{
			Wait(asyncResult);
			return ((PciQAsyncResult) asyncResult).Value;
		}

		public override void EndWriteU2Register(IAsyncResult asyncResult) { Wait(asyncResult); }
		public override void CancelReadU2Register(IAsyncResult asyncResult) { }
		public override void CancelWriteU2Register(IAsyncResult asyncResult) { }

		public override IAsyncResult BeginWaitForU2Interrupt(object asyncState)
		{
			lock (_Board)
			{
				CheckU2();
				PciQAsyncResult ar = new PciQAsyncResult(asyncState);
				if (_Board.Interrupt)
				{
					_Board.Interrupt = false;
					ar.Complete();
				}
				else
					_Board.Waits.Add(ar);
				return ar;
			}
		}

		public override void EndWaitForU2Interrupt(IAsyncResult asyncResult) { Wait(asyncResult); }

		public override void CancelWaitForU2Interrupt(IAsyncResult asyncResult)
		{
			lock (_Board)
				_Board.Waits.Remove((PciQAsyncResult) asyncResult);
			((PciQAsyncResult) asyncResult).Complete();
		}

		public override InternalStreamingBuffer AllocStreamingBuffer(int lengthInBytes)
		{
			return new PciQStreamingBuffer(new byte[lengthInBytes], lengthInBytes);
		}

		public override InternalStreamingBuffer AllocStreamingBuffer(byte[] preExistingBuffer, int length)
		{
			return new PciQStreamingBuffer(preExistingBuffer, length);
		}

		/// <summary>
		/// Queues the bytes on the loopback FIFO, then serves any stream reads waiting for them.
		/// </summary>
		public override IAsyncResult BeginStreamToU2(InternalStreamingBuffer buffer, int offset, int count, object asyncState)
		{
			lock (_Board)
			{
				CheckU2();
				CheckQword(count);
				for (int i = 0; i < count; i++)
					_Board.Fifo.Enqueue(buffer.Bytes[buffer.Offset + offset + i]);
				ServeReads();
				return Completed(asyncState);
			}
		}

		/// <summary>
		/// Stays pending until the FIFO holds count bytes for it, or it is cancelled.
		/// </summary>
		public override IAsyncResult BeginStreamFromU2(InternalStreamingBuffer buffer, int offset, int count, object asyncState)
		{
			lock (_Board)
			{
				CheckU2();
				CheckQword(count);
				PciQAsyncResult ar = new PciQAsyncResult(asyncState);
				ar.Buffer = buffer;
				ar.Offset = offset;
				ar.Count = count;
				_Board.Reads.Add(ar);
				ServeReads();
				return ar;
			}
		}

		public override void EndStreamFromU2(IAsyncResult asyncResult) { Wait(asyncResult); }
		public override void EndStreamToU2(IAsyncResult asyncResult) { Wait(asyncResult); }

		public override void CancelStreamFromU2(IAsyncResult asyncResult)
		{
			lock (_Board)
				_Board.Reads.Remove((PciQAsyncResult) asyncResult);
			((PciQAsyncResult) asyncResult).Complete();
		}

		public override void CancelStreamToU2(IAsyncResult asyncResult) { }

		#endregion U2
	}
}
