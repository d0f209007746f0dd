/*
 * Wraps an InternalN6030ASession, checks most calls against an open flag, and forwards them
 * unchanged. It adds blocking and timed forms on top of the Begin/End/Cancel pairs of the wrapped
 * session. Open must succeed before nearly any other member is used; only the timeouts, SpiFailed,
 * IsOpen and Close skip that check. Each timed form starts the operation and waits on its handle.
 * It then calls End when the wait completes, or Cancel when it times out, and reports which
 * happened. A TimeSpan of -1 ticks means wait without limit. Array-based streaming copies through
 * a temporary StreamingBuffer sized to the requested count, and frees it in a finally block.
 */
using System;
using System.IO;

namespace Agilent.Api.N6030A
{
    public class N6030ASession
    {
        /// <summary>
        /// Underlying session that every member forwards to. It is handed in by the constructor and
        /// never created or replaced here.
        /// </summary>
        InternalN6030ASession _Session;
        /// <summary>
        /// Built once in the constructor over the same session. The Flash property returns it, and
        /// BeginUpdateFlash passes it to each update.
        /// </summary>
        N6030AFlash _Flash;
        /// <summary>
        /// Set true only at the end of a successful Open and cleared by Close. CheckIsOpen reads it
        /// before most forwarded calls.
        /// </summary>
        bool _IsOpen;

        /// <summary>
        /// Throws InvalidOperationException while the session is closed. Calling it first keeps a
        /// closed session from forwarding anything to _Session.
        /// </summary>
        private void CheckIsOpen()
        {
            if ( !_IsOpen )
                throw new System.InvalidOperationException("The session is closed");
        }

        /// <summary>
        /// Does not open the session, so a caller must call Open before using any guarded member.
        /// </summary>
        public N6030ASession ( InternalN6030ASession session )
        {
            _Session = session;
            _Flash = new N6030AFlash(session);
        }

        /// <summary>
        /// A second Open throws before touching _Session, so the underlying session is opened at
        /// most once per open period.
        /// </summary>
        public void Open ()
        {
            if ( _IsOpen )
                throw new System.InvalidOperationException("Already open");

            _Session.Open();

            // Reads the first 262 bytes of flash and discards them. _IsOpen is set only after this
            // read finishes, so a failed read closes the underlying session again and leaves this
            // one marked closed.
            byte[] readBytes = new byte[262];
            try
            {
                System.IAsyncResult ar = _Session.BeginReadFlash(0,(uint)readBytes.Length,readBytes,0,null);
                _Session.EndReadFlash(ar);
            }
            catch
            {
                _Session.Close();
                throw;
            }
            _IsOpen = true;
        }

        /// <summary>
        /// When already closed this does nothing, so repeated calls never close the underlying
        /// session twice.
        /// </summary>
        public void Close ()
        {
            if ( _IsOpen )
            {
                _Session.Close();
                _IsOpen = false;
            }
        }

        public bool IsOpen
        {
            get { return _IsOpen; }
        }

        /// <summary>
        /// SpiTimeout, U2Timeout and SpiFailed forward without CheckIsOpen, so they can be read or
        /// set before Open and after Close.
        /// </summary>
        public int SpiTimeout
        {
            get { return _Session.SpiTimeout; }
            set { _Session.SpiTimeout = value; }
        }

        public int U2Timeout
        {
            get { return _Session.U2Timeout; }
            set { _Session.U2Timeout = value; }
        }

        public bool SpiFailed
        {
            get { return _Session.SpiFailed; }
        }

        public void WaitForU2Interrupt ()
        {
            CheckIsOpen();
            // new TimeSpan(-1) is minus one tick, the value the timed overload treats as an
            // unbounded wait.
            WaitForU2Interrupt(new TimeSpan(-1));
        }

        /// <summary>
        /// Returns true after the interrupt arrived and EndWaitForU2Interrupt was called, or false
        /// after the wait was cancelled on timeout.
        /// </summary>
        public bool WaitForU2Interrupt ( TimeSpan timeout )
        {
            CheckIsOpen();
            System.IAsyncResult ar = BeginWaitForU2Interrupt(null);
            bool completed;
            // A timeout of exactly -1 ticks selects the unbounded WaitOne. Any other value goes to
            // WaitOne(timeout,false); for example, TimeSpan.FromMilliseconds(500) waits at most
            // half a second.
            if ( timeout.Ticks == -1 )
                completed = ar.AsyncWaitHandle.WaitOne();
            else
                completed = ar.AsyncWaitHandle.WaitOne(timeout,false);
            if ( completed )
            {
                EndWaitForU2Interrupt(ar);
            }
            else
            {
                // On timeout the pending wait is cancelled instead of ended, so no End call is
                // made for that result.
                CancelWaitForU2Interrupt(ar);
            }
            return completed;
        }

        /// <summary>
        /// The returned result must later go to EndWaitForU2Interrupt or CancelWaitForU2Interrupt.
        /// The asyncState value is passed through untouched.
        /// </summary>
        public System.IAsyncResult BeginWaitForU2Interrupt ( object asyncState )
        {
            CheckIsOpen();
            return _Session.BeginWaitForU2Interrupt(asyncState);
        }

        /// <summary>
        /// Unlike the register and streaming End methods, this one rejects a null result here
        /// before forwarding.
        /// </summary>
        public void EndWaitForU2Interrupt ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            if ( asyncResult == null )
                throw new System.ArgumentNullException("asyncResult");
            _Session.EndWaitForU2Interrupt(asyncResult);
        }

        public void CancelWaitForU2Interrupt ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            if ( asyncResult == null )
                throw new System.ArgumentNullException("asyncResult");
            _Session.CancelWaitForU2Interrupt(asyncResult);
        }

        /// <summary>
        /// The object already exists from construction; the open check only controls whether
        /// callers may reach it.
        /// </summary>
        public N6030AFlash Flash
        {
            get { CheckIsOpen(); return _Flash; }
        }

        /// <summary>
        /// Validates, then runs Begin immediately followed by End, so the call blocks inside
        /// EndUpdateFlash until the update finishes. BeginUpdateFlash repeats the same checks.
        /// </summary>
        public void UpdateFlash ( string fileName, uint version )
        {
            CheckIsOpen();
            if ( fileName == null )
                throw new System.ArgumentNullException("fileName");
            // File.Exists is checked at call time only; the file is opened later by the update
            // itself.
            if ( !System.IO.File.Exists(fileName) )
                throw new System.IO.FileNotFoundException();

            System.IAsyncResult ar = BeginUpdateFlash(fileName,version,null);
            EndUpdateFlash(ar);
        }

        public System.IAsyncResult BeginUpdateFlash ( string fileName, uint version, object asyncState )
        {
            CheckIsOpen();
            if ( fileName == null )
                throw new System.ArgumentNullException("fileName");
            if ( !System.IO.File.Exists(fileName) )
                throw new System.IO.FileNotFoundException();

            // Each update gets its own result object, started against the shared _Flash with the
            // file name and version.
            UpdateFlashAsyncResult ar = new UpdateFlashAsyncResult();
            ar.Begin(_Flash,fileName,version,asyncState);
            return ar;
        }

        public void EndUpdateFlash ( System.IAsyncResult ar )
        {
            CheckIsOpen();
            if ( ar == null )
                throw new System.ArgumentNullException("ar");
            // The cast means only results returned by BeginUpdateFlash are accepted; any other
            // IAsyncResult throws InvalidCastException.
            UpdateFlashAsyncResult updateFlashAsyncResult = (UpdateFlashAsyncResult)ar;
            updateFlashAsyncResult.End();
        }

        /// <summary>
        /// Reports the description and progress held by the given update's result object, using the
        /// same cast as EndUpdateFlash.
        /// </summary>
        public void GetUpdateFlashProgress ( System.IAsyncResult ar, out string description, out double progress )
        {
            CheckIsOpen();
            if ( ar == null )
                throw new System.ArgumentNullException("ar");
            UpdateFlashAsyncResult updateFlashAsyncResult = (UpdateFlashAsyncResult)ar;
            updateFlashAsyncResult.GetProgress(out description,out progress);
        }

        /// <summary>
        /// This and the following boolean and ushort properties check the open flag on both get and
        /// set, then forward to _Session. Nothing is cached here, so each access reaches the
        /// underlying session.
        /// </summary>
        public bool PxiRefEnabled
        {
            get { CheckIsOpen(); return _Session.PxiRefEnabled; }
            set { CheckIsOpen(); _Session.PxiRefEnabled = value; }
        }

        public bool ExtRefEnabled
        {
            get { CheckIsOpen(); return _Session.ExtRefEnabled; }
            set { CheckIsOpen(); _Session.ExtRefEnabled = value; }
        }

        public bool RefOutEnabled
        {
            get { CheckIsOpen(); return _Session.RefOutEnabled; }
            set { CheckIsOpen(); _Session.RefOutEnabled = value; }
        }

        public bool CroEnabled
        {
            get { CheckIsOpen(); return _Session.CroEnabled; }
            set { CheckIsOpen(); _Session.CroEnabled = value; }
        }

        public bool ExtSampleClockEnabled
        {
            get { CheckIsOpen(); return _Session.ExtSampleClockEnabled; }
            set { CheckIsOpen(); _Session.ExtSampleClockEnabled = value; }
        }

        public bool ExtSeqClockEnabled
        {
            get { CheckIsOpen(); return _Session.ExtSeqClockEnabled; }
            set { CheckIsOpen(); _Session.ExtSeqClockEnabled = value; }
        }

        public bool SyncClockPassthru
        {
            get { CheckIsOpen(); return _Session.SyncClockPassthru; }
            set { CheckIsOpen(); _Session.SyncClockPassthru = value; }
        }

        public bool SampleClockDividerEnabled
        {
            get { CheckIsOpen(); return _Session.SampleClockDividerEnabled; }
            set { CheckIsOpen(); _Session.SampleClockDividerEnabled = value; }
        }

        public ushort QuietusRefClockSelect
        {
            get { CheckIsOpen(); return _Session.QuietusRefClockSelect; }
            set { CheckIsOpen(); _Session.QuietusRefClockSelect = value; }
        }

        public ushort SampleClockDivisor
        {
            get { CheckIsOpen(); return _Session.SampleClockDivisor; }
            set { CheckIsOpen(); _Session.SampleClockDivisor = value; }
        }

        /// <summary>
        /// For each per-channel setting, the one-argument overload reads and the two-argument
        /// overload writes. Channel is passed on unchanged, with no range check here.
        /// </summary>
        public bool QuadDacReset( int Channel )
        {
            CheckIsOpen();
            return _Session.QuadDacReset( Channel );
        }
        public void QuadDacReset( int Channel, bool Active )
        {
            CheckIsOpen();
            _Session.QuadDacReset( Channel, Active );
        }
        public bool FilterInput( int Channel )
        {
            CheckIsOpen();
            return _Session.FilterInput( Channel );
        }
        public void FilterInput( int Channel, bool Enable )
        {
            CheckIsOpen();
            _Session.FilterInput( Channel, Enable );
        }
        public bool FilterOutput( int Channel )
        {
            CheckIsOpen();
            return _Session.FilterOutput( Channel );
        }
        public void FilterOutput( int Channel, bool Enable )
        {
            CheckIsOpen();
            _Session.FilterOutput( Channel, Enable );
        }
        public bool SingleEnded( int Channel )
        {
            CheckIsOpen();
            return _Session.SingleEnded( Channel );
        }
        public void SingleEnded( int Channel, bool Enable )
        {
            CheckIsOpen();
            _Session.SingleEnded( Channel, Enable );
        }
        public double PlusOutputBias( int Channel )
        {
            CheckIsOpen();
            return _Session.PlusOutputBias( Channel );
        }
        public void PlusOutputBias( int Channel, double Dac )
        {
            CheckIsOpen();
            _Session.PlusOutputBias( Channel, Dac );
        }
        public double MinusOutputBias( int Channel )
        {
            CheckIsOpen();
            return _Session.MinusOutputBias( Channel );
        }
        public void MinusOutputBias( int Channel, double Dac )
        {
            CheckIsOpen();
            _Session.MinusOutputBias( Channel, Dac );
        }
        public bool SingleEndedAmp( int Channel )
        {
            CheckIsOpen();
            return _Session.SingleEndedAmp( Channel );
        }
        public void SingleEndedAmp( int Channel, bool Enable )
        {
            CheckIsOpen();
            _Session.SingleEndedAmp( Channel, Enable );
        }
        public bool NarrowBandwidth( int Channel )
        {
            CheckIsOpen();
            return _Session.NarrowBandwidth( Channel );
        }
        public void NarrowBandwidth( int Channel, bool Enable )
        {
            CheckIsOpen();
            _Session.NarrowBandwidth( Channel, Enable );
        }
        public double Vref( int Channel )
        {
            CheckIsOpen();
            return _Session.Vref( Channel );
        }
        public void Vref( int Channel, double Dac )
        {
            CheckIsOpen();
            _Session.Vref( Channel, Dac );
        }
        public double SingleEndedOffset( int Channel )
        {
            CheckIsOpen();
            return _Session.SingleEndedOffset( Channel );
        }
        public void SingleEndedOffset( int Channel, double Dac )
        {
            CheckIsOpen();
            _Session.SingleEndedOffset( Channel, Dac );
        }
        /// <summary>
        /// The setter takes the trigger-input selector first and the value second. The getter
        /// overload takes only the selector.
        /// </summary>
        public void TriggerThreshold( int TriggerInputs, double Dac )
        {
            CheckIsOpen();
            _Session.TriggerThreshold( TriggerInputs, Dac );
        }
        public double TriggerThreshold( int TriggerInputs )
        {
            CheckIsOpen();
            return _Session.TriggerThreshold( TriggerInputs );
        }
        /// <summary>
        /// Failsafe is read-only through this class.
        /// </summary>
        public bool Failsafe
        {
            get { CheckIsOpen(); return _Session.Failsafe; }
        }
        public uint TestRegister
        {
            get { CheckIsOpen(); return _Session.TestRegister; }
            set { CheckIsOpen(); _Session.TestRegister = value; }
        }
        /// <summary>
        /// WhichOne selects the register and is forwarded unchecked. The two-argument overload
        /// writes Value, and the one-argument overload reads it back.
        /// </summary>
        public void SoftwareRegister( int WhichOne, uint Value )
        {
            CheckIsOpen();
            _Session.SoftwareRegister( WhichOne, Value );
        }
        public uint SoftwareRegister( int WhichOne )
        {
            CheckIsOpen();
            return _Session.SoftwareRegister( WhichOne );
        }
        /// <summary>
        /// The three temperature properties are read-only and query _Session on every access.
        /// </summary>
        public double AmbientTemperature
        {
            get { CheckIsOpen(); return _Session.AmbientTemperature; }
        }
        public double VirtexTemperature
        {
            get { CheckIsOpen(); return _Session.VirtexTemperature; }
        }
        public double QuietusTemperature
        {
            get { CheckIsOpen(); return _Session.QuietusTemperature; }
        }
        public bool AmbientTemperatureShutdown
        {
            get { CheckIsOpen(); return _Session.AmbientTemperatureShutdown; }
            set { CheckIsOpen(); _Session.AmbientTemperatureShutdown = value; }
        }
        public bool VirtexTemperatureShutdown
        {
            get { CheckIsOpen(); return _Session.VirtexTemperatureShutdown; }
            set { CheckIsOpen(); _Session.VirtexTemperatureShutdown = value; }
        }
        public bool QuietusTemperatureShutdown
        {
            get { CheckIsOpen(); return _Session.QuietusTemperatureShutdown; }
            set { CheckIsOpen(); _Session.QuietusTemperatureShutdown = value; }
        }
        /// <summary>
        /// A per-channel pair like the earlier ones: the bool argument sets the shutdown state and
        /// the one-argument form reads it.
        /// </summary>
        public void QuietusPowerShutdown( int whichChannel, bool shutdown )
        {
            CheckIsOpen();
            _Session.QuietusPowerShutdown( whichChannel, shutdown );
        }
        public bool QuietusPowerShutdown( int whichChannel )
        {
            CheckIsOpen();
            return _Session.QuietusPowerShutdown( whichChannel );
        }
        public bool U2Reset
        {
            get { CheckIsOpen(); return _Session.U2Reset; }
            set { CheckIsOpen(); _Session.U2Reset = value; }
        }
        public uint U1Revision
        {
            get { CheckIsOpen(); return _Session.U1Revision; }
        }
        public void TriggerRouting( int whichInput, bool routeToAdc )
        {
            CheckIsOpen();
            _Session.TriggerRouting( whichInput, routeToAdc );
        }
        public bool TriggerRouting( int whichInput )
        {
            CheckIsOpen();
            return _Session.TriggerRouting( whichInput );
        }
        /// <summary>
        /// Both the ADC and channel selectors are ushort and forwarded unchecked. The
        /// three-argument form writes the shutdown state and the two-argument form reads it.
        /// </summary>
        public void AdcPowerState( ushort whichAdc, ushort whichChannel, bool shutdown )
        {
            CheckIsOpen();
            _Session.AdcPowerState( whichAdc, whichChannel, shutdown );
        }
        public bool AdcPowerState( ushort whichAdc, ushort whichChannel )
        {
            CheckIsOpen();
            return _Session.AdcPowerState( whichAdc, whichChannel );
        }
        /// <summary>
        /// The raw flag is passed straight to _Session; how it changes the returned value is
        /// decided there.
        /// </summary>
        public double ReadAdcChannel( ushort whichAdc, ushort whichChannel, bool raw )
        {
            CheckIsOpen();
            return _Session.ReadAdcChannel( whichAdc, whichChannel, raw );
        }
        public double[] ScanAdcChannels( ushort whichAdc, bool raw )
        {
            CheckIsOpen();
            return _Session.ScanAdcChannels( whichAdc, raw );
        }

        /// <summary>
        /// Rejects null and empty names, opens the file for reading and passes its full length to
        /// the stream overload. An empty file gives length 0, which that overload rejects with
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void ConfigureU2 ( string fileName )
        {
            CheckIsOpen();
            if ( fileName == null )
                throw new System.ArgumentNullException("fileName");
            if ( fileName.Length == 0 )
                throw new System.ArgumentException("Empty string","fileName");

            System.IO.FileStream stream = System.IO.File.OpenRead(fileName);

            try
            {
                ConfigureU2(stream,(int)stream.Length);
            }
            finally
            {
                // Closing in finally releases the file even when conversion or configuration
                // throws.
                stream.Close();
            }
        }

        /// <summary>
        /// Converts length bytes from the stream with N6030ABitFileToU2ImageConverter and sends the
        /// resulting image to _Session in one call.
        /// </summary>
        public void ConfigureU2 ( System.IO.Stream stream, int length )
        {
            CheckIsOpen();
            if ( stream == null )
                throw new System.ArgumentNullException("stream");
            // Together these reject every length of zero or below.
            if ( length < 0 || length == 0 )
                throw new System.ArgumentOutOfRangeException("length");

            byte[] imageBytes = N6030ABitFileToU2ImageConverter.Convert(stream,length);
            _Session.ConfigureU2(imageBytes);
        }

        /// <summary>
        /// Begins the read and blocks in EndReadU2Register until the value arrives. Address 0 is
        /// rejected inside BeginReadU2Register.
        /// </summary>
        public uint ReadU2Register ( ushort address )
        {
            CheckIsOpen();
            System.IAsyncResult ar = BeginReadU2Register(address,null);
            return EndReadU2Register(ar);
        }

        public void WriteU2Register ( ushort address, uint value )
        {
            CheckIsOpen();
            System.IAsyncResult ar = BeginWriteU2Register(address,value,null);
            EndWriteU2Register(ar);
        }

        /// <summary>
        /// On timeout the read is cancelled and value is set to 0 with a false return. A 0 is
        /// therefore only a real register value when the method returns true.
        /// </summary>
        public bool ReadU2Register ( ushort address, out uint value, TimeSpan timeout )
        {
            CheckIsOpen();
            System.IAsyncResult ar = BeginReadU2Register(address,null);
            bool completed;
            if ( timeout.Ticks == -1 )
                completed = ar.AsyncWaitHandle.WaitOne();
            else
                completed = ar.AsyncWaitHandle.WaitOne(timeout,false);
            if ( completed )
                value = EndReadU2Register(ar);
            else
            {
                CancelReadU2Register(ar);
                value = 0;
            }
            return completed;
        }

        /// <summary>
        /// Same pattern as the timed read: End on completion, Cancel on timeout, and the completion
        /// flag is returned.
        /// </summary>
        public bool WriteU2Register ( ushort address, uint value, TimeSpan timeout )
        {
            CheckIsOpen();
            System.IAsyncResult ar = BeginWriteU2Register(address,value,null);
            bool completed;
            if ( timeout.Ticks == -1 )
                completed = ar.AsyncWaitHandle.WaitOne();
            else
                completed = ar.AsyncWaitHandle.WaitOne(timeout,false);
            if ( completed )
                EndWriteU2Register(ar);
            else
                CancelWriteU2Register(ar);
            return completed;
        }

        /// <summary>
        /// Address 0 throws ArgumentOutOfRangeException before reaching _Session. Every other
        /// ushort from 1 to 65535 is passed on.
        /// </summary>
        public System.IAsyncResult BeginReadU2Register ( ushort address, object asyncState )
        {
            CheckIsOpen();
            if ( address == 0 )
                throw new System.ArgumentOutOfRangeException("address",address,"Address 0 is not a valid register address");
            return _Session.BeginReadU2Register(address,asyncState);
        }

        /// <summary>
        /// Applies the same address-0 rule as the read.
        /// </summary>
        public System.IAsyncResult BeginWriteU2Register ( ushort address, uint value, object asyncState )
        {
            CheckIsOpen();
            if ( address == 0 )
                throw new System.ArgumentOutOfRangeException("address",address,"Address 0 is not a valid register address");
            return _Session.BeginWriteU2Register(address,value,asyncState);
        }

        /// <summary>
        /// The End and Cancel register methods forward the result without a null check of their
        /// own.
        /// </summary>
        public uint EndReadU2Register ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            return _Session.EndReadU2Register(asyncResult);
        }

        public void EndWriteU2Register ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            _Session.EndWriteU2Register(asyncResult);
        }

        public void CancelReadU2Register ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            _Session.CancelReadU2Register(asyncResult);
        }

        public void CancelWriteU2Register ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            _Session.CancelWriteU2Register(asyncResult);
        }

        /// <summary>
        /// Wraps the buffer allocated by _Session. The caller owns the returned buffer and frees it
        /// with Free, as the array streaming overloads do in their finally blocks.
        /// </summary>
        public StreamingBuffer AllocStreamingBuffer ( int sizeInBytes )
        {
            CheckIsOpen();
            return new StreamingBuffer(_Session.AllocStreamingBuffer(sizeInBytes));
        }

        /// <summary>
        /// The whole array length is used as the buffer size.
        /// </summary>
        public StreamingBuffer AllocStreamingBuffer ( byte[] preExistingBuffer )
        {
            CheckIsOpen();
            return new StreamingBuffer(_Session.AllocStreamingBuffer(preExistingBuffer,preExistingBuffer.Length));
        }

        /// <summary>
        /// Streams into the entire buffer with no timeout, through the offset/count overload.
        /// </summary>
        public void StreamFromU2 ( StreamingBuffer buffer )
        {
            CheckIsOpen();
            if ( buffer == null )
                throw new System.ArgumentNullException("buffer");
            StreamFromU2(buffer,0,buffer.Length);
        }

        public bool StreamFromU2 ( StreamingBuffer buffer, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( buffer == null )
                throw new System.ArgumentNullException("buffer");
            return StreamFromU2(buffer,0,buffer.Length,timeout);
        }

        /// <summary>
        /// Forwards with the minus-one-tick TimeSpan, so the transfer waits without limit.
        /// </summary>
        public void StreamFromU2 ( StreamingBuffer buffer, int offset, int count )
        {
            CheckIsOpen();
            StreamFromU2(buffer,offset,count,new TimeSpan(-1));
        }

        /// <summary>
        /// offset may equal buffer.Length only when count is 0. For example, with Length 16, offset
        /// 12 and count 4 pass, while count 5 throws. A count of 0 returns true without starting
        /// any transfer.
        /// </summary>
        public bool StreamFromU2 ( StreamingBuffer buffer, int offset, int count, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( buffer == null )
                throw new System.ArgumentNullException("buffer");
            if ( offset < 0 || offset > buffer.Length )
                throw new System.ArgumentOutOfRangeException("offset");
            if ( count < 0 || offset+count > buffer.Length )
                throw new System.ArgumentOutOfRangeException("count");
            if ( count == 0 )
                return true;

            System.IAsyncResult ar = BeginStreamFromU2(buffer,offset,count,null);
            bool completed;
            if ( timeout.Ticks == -1 )
                completed = ar.AsyncWaitHandle.WaitOne();
            else
                completed = ar.AsyncWaitHandle.WaitOne(timeout,false);
            if ( completed )
                EndStreamFromU2(ar);
            else
                CancelStreamFromU2(ar);
            return completed;
        }

        /// <summary>
        /// The uint[] overloads cover the whole array by default and go through the four-argument
        /// form below.
        /// </summary>
        public void StreamFromU2 ( uint[] values )
        {
            CheckIsOpen();
            if ( values == null )
                throw new System.ArgumentNullException("values");
            StreamFromU2(values,0,values.Length);
        }

        public bool StreamFromU2 ( uint[] values, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( values == null )
                throw new System.ArgumentNullException("values");
            return StreamFromU2(values,0,values.Length,timeout);
        }

        public void StreamFromU2 ( uint[] values, int offset, int count )
        {
            CheckIsOpen();
            StreamFromU2(values,offset,count,new TimeSpan(-1));
        }

        public bool StreamFromU2 ( uint[] values, int offset, int count, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( values == null )
                throw new System.ArgumentNullException("values");
            if ( offset < 0 || offset > values.Length )
                throw new System.ArgumentOutOfRangeException("offset");
            if ( count < 0 || offset+count > values.Length )
                throw new System.ArgumentOutOfRangeException("count");
            if ( count == 0 )
                return true;

            //
            // we use a streaming buffer that is exactly the right
            // size, so we don't have to bother using the offset
            // and count parameters
            //
            // Marshal.SizeOf(uint) is 4. For example, count=10 allocates a 40-byte device buffer.
            int sizeOfElement = System.Runtime.InteropServices.Marshal.SizeOf(typeof(uint));
            // Freed in the finally block, so the temporary buffer is released on timeout and on
            // exceptions as well as on success.
            StreamingBuffer buffer = AllocStreamingBuffer(sizeOfElement * count);

            bool completed;
            try
            {
                completed = StreamFromU2(buffer,0,buffer.Length,timeout);
                if ( completed )
                {
                    // BinaryReader reads little-endian, so buffer bytes 01 00 00 00 become
                    // values[offset] = 1. On timeout this copy is skipped and values stays
                    // unchanged.
                    System.IO.BinaryReader reader = new BinaryReader(new MemoryStream(buffer.Bytes,buffer.Offset,buffer.Length));

                    //
                    // copy only the caller-selected sub-range of values
                    //
                    for ( int index = offset ; index < offset+count ; index++ )
                        values[index] = reader.ReadUInt32();

                    reader.Close();
                }
            }
            finally
            {
                buffer.Free();
            }
            
            return completed;
        }

        /// <summary>
        /// Byte-array form with one buffer byte per element. The buffer is sized to count, so
        /// count=10 allocates 10 bytes, and values is left unchanged on timeout.
        /// </summary>
        public bool StreamFromU2 ( byte[] values, int offset, int count, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( values == null )
                throw new System.ArgumentNullException("values");
            if ( offset < 0 || offset > values.Length )
                throw new System.ArgumentOutOfRangeException("offset");
            if ( count < 0 || offset+count > values.Length )
                throw new System.ArgumentOutOfRangeException("count");
            if ( count == 0 )
                return true;

            //
            // we use a streaming buffer that is exactly the right
            // size, so we don't have to bother using the offset
            // and count parameters
            //
            StreamingBuffer buffer = AllocStreamingBuffer(count);

            bool completed;
            try
            {
                completed = StreamFromU2(buffer,0,buffer.Length,timeout);

                if ( completed )
                {
                    System.IO.BinaryReader reader = new BinaryReader(new MemoryStream(buffer.Bytes,buffer.Offset,buffer.Length));

                    //
                    // copy only the caller-selected sub-range of values
                    //
                    for ( int index = offset ; index < offset+count ; index++ )
                        values[index] = reader.ReadByte();

                    reader.Close();
                }
            }
            finally
            {
                buffer.Free();
            }

            return completed;
        }

        /// <summary>
        /// Mirror of the StreamFromU2 buffer overloads: whole buffer, no timeout, through the
        /// offset/count form.
        /// </summary>
        public void StreamToU2 ( StreamingBuffer buffer )
        {
            CheckIsOpen();
            if ( buffer == null )
                throw new System.ArgumentNullException("buffer");
            StreamToU2(buffer,0,buffer.Length);
        }

        public bool StreamToU2 ( StreamingBuffer buffer, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( buffer == null )
                throw new System.ArgumentNullException("buffer");
            return StreamToU2(buffer,0,buffer.Length,timeout);
        }

        public void StreamToU2 ( StreamingBuffer buffer, int offset, int count )
        {
            CheckIsOpen();
            StreamToU2(buffer,offset,count,new TimeSpan(-1));
        }

        /// <summary>
        /// Uses the same offset/count range rules as StreamFromU2. A count of 0 returns true
        /// without a transfer.
        /// </summary>
        public bool StreamToU2 ( StreamingBuffer buffer, int offset, int count, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( buffer == null )
                throw new System.ArgumentNullException("buffer");
            if ( offset < 0 || offset > buffer.Length )
                throw new System.ArgumentOutOfRangeException("offset");
            if ( count < 0 || offset+count > buffer.Length )
                throw new System.ArgumentOutOfRangeException("count");
            if ( count == 0 )
                return true;

            System.IAsyncResult ar = BeginStreamToU2(buffer,offset,count,null);
            bool completed;
            if ( timeout.Ticks == -1 )
                completed = ar.AsyncWaitHandle.WaitOne();
            else
                completed = ar.AsyncWaitHandle.WaitOne(timeout,false);
            if ( completed )
                EndStreamToU2(ar);
            else
                CancelStreamToU2(ar);
            return completed;
        }

        /// <summary>
        /// The uint[] StreamToU2 overloads default to the whole array and route to the
        /// four-argument form below.
        /// </summary>
        public void StreamToU2 ( uint[] values )
        {
            CheckIsOpen();
            if ( values == null )
                throw new System.ArgumentNullException("values");
            StreamToU2(values,0,values.Length);
        }

        public bool StreamToU2 ( uint[] values, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( values == null )
                throw new System.ArgumentNullException("values");
            return StreamToU2(values,0,values.Length,timeout);
        }

        public void StreamToU2 ( uint[] values, int offset, int count )
        {
            CheckIsOpen();
            StreamToU2(values,offset,count,new TimeSpan(-1));
        }

        /// <summary>
        /// The selected values are packed into a temporary buffer before the transfer. For example,
        /// offset=2 and count=3 send values[2], values[3] and values[4] as 12 bytes.
        /// </summary>
        public bool StreamToU2 ( uint[] values, int offset, int count, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( values == null )
                throw new System.ArgumentNullException("values");
            if ( offset < 0 || offset > values.Length )
                throw new System.ArgumentOutOfRangeException("offset");
            if ( count < 0 || offset+count > values.Length )
                throw new System.ArgumentOutOfRangeException("count");
            if ( count == 0 )
                return true;

            //
            // we use a streaming buffer that is exactly the right
            // size, so we don't have to bother using the offset
            // and count parameters
            //
            int sizeOfElement = System.Runtime.InteropServices.Marshal.SizeOf(typeof(uint));

            StreamingBuffer buffer = AllocStreamingBuffer(sizeOfElement * count);

            bool completed;
            try
            {
                // The MemoryStream writes directly into buffer.Bytes at buffer.Offset, and
                // BinaryWriter stores each uint little-endian, so 1 becomes 01 00 00 00.
                System.IO.BinaryWriter writer = new BinaryWriter(new MemoryStream(buffer.Bytes,buffer.Offset,buffer.Length));

                //
                // copy only the caller-selected sub-range of values
                //
                for ( int index = offset ; index < offset+count ; index++ )
                    writer.Write(values[index]);

                // Closing the writer only closes the MemoryStream view. The bytes are already in
                // buffer.Bytes, which the transfer below sends.
                writer.Close();

                completed = StreamToU2(buffer,0,buffer.Length,timeout);
            }
            finally
            {
                buffer.Free();
            }

            return completed;
        }

        /// <summary>
        /// Byte-array counterpart: each selected byte is copied in order into a buffer of exactly
        /// count bytes, and the buffer is freed afterwards.
        /// </summary>
        public bool StreamToU2 ( byte[] values, int offset, int count, TimeSpan timeout )
        {
            CheckIsOpen();
            if ( values == null )
                throw new System.ArgumentNullException("values");
            if ( offset < 0 || offset > values.Length )
                throw new System.ArgumentOutOfRangeException("offset");
            if ( count < 0 || offset+count > values.Length )
                throw new System.ArgumentOutOfRangeException("count");
            if ( count == 0 )
                return true;

            //
            // we use a streaming buffer that is exactly the right
            // size, so we don't have to bother using the offset
            // and count parameters
            //

            StreamingBuffer buffer = AllocStreamingBuffer(count);

            bool completed;
            try
            {
                System.IO.BinaryWriter writer = new BinaryWriter(new MemoryStream(buffer.Bytes,buffer.Offset,buffer.Length));

                //
                // copy only the caller-selected sub-range of values
                //
                for ( int index = offset ; index < offset+count ; index++ )
                    writer.Write(values[index]);

                writer.Close();

                completed = StreamToU2(buffer,0,buffer.Length,timeout);
            }
            finally
            {
                buffer.Free();
            }

            return completed;
        }

        /// <summary>
        /// Forwards the wrapped internal buffer with offset and count unchecked. The synchronous
        /// overloads do the range checks before calling this.
        /// </summary>
        public System.IAsyncResult BeginStreamFromU2 ( StreamingBuffer buffer, int offset, int count, object asyncState )
        {
            CheckIsOpen();
            return _Session.BeginStreamFromU2(buffer.InternalStreamingBuffer,offset,count,asyncState);
        }

        public System.IAsyncResult BeginStreamToU2 ( StreamingBuffer buffer, int offset, int count, object asyncState )
        {
            CheckIsOpen();
            return _Session.BeginStreamToU2(buffer.InternalStreamingBuffer,offset,count,asyncState);
        }

        /// <summary>
        /// End and Cancel for streaming forward the result as given; the timed overloads call
        /// exactly one of them per transfer.
        /// </summary>
        public void EndStreamFromU2 ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            _Session.EndStreamFromU2(asyncResult);
        }

        public void EndStreamToU2 ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            _Session.EndStreamToU2(asyncResult);
        }

        public void CancelStreamFromU2 ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            _Session.CancelStreamFromU2(asyncResult);
        }

        public void CancelStreamToU2 ( System.IAsyncResult asyncResult )
        {
            CheckIsOpen();
            _Session.CancelStreamToU2(asyncResult);
        }
    }
}
