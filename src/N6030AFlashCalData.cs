using System;
using System.IO;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for N6030AFlashCalData.
	/// </summary>
	public class N6030AFlashCalData
	{
		private InternalN6030ASession _Session;
		private System.IO.BinaryWriter _Writer;
		private System.IO.BinaryReader _Reader;
		private N6030AFlashPage0UtilityArea _Page0;
        /// <summary>
        /// Null until BeginRead allocates a buffer or the caller sets Data. BeginWrite throws while
        /// it is null.
        /// </summary>
        private byte[] _Data = null;

        /// @since 1.0.0.0
		public N6030AFlashCalData(InternalN6030ASession session,
								  System.IO.BinaryWriter writer,
    							  System.IO.BinaryReader reader,
								  N6030AFlashPage0UtilityArea page0)
		{
			_Session = session;
			_Writer	 = writer;
			_Reader	 = reader;
			_Page0   = page0;
		}
	
		/// <summary>
		/// Get or set the offset in flash memory of the cal data.
		/// </summary>
        /// @since 1.0.0.0
		public uint Offset
		{
			get
			{
				return _Page0.CalDataOffset;
			}
			set
			{
				// Both bounds are whole 264-byte pages (2538 and 3566). The lower one lies past
				// the last version-1 image slot, which starts at page 1904 and spans 633 pages.
				uint min = 670032;
				uint max = 941424;
				if (value < min || value > max)
					throw new InvalidOperationException("Illegal value for cal data offset");
				_Page0.CalDataOffset = value;
			}
		}
	
		/// <summary>
		/// Get the length of the cal data in flash memory.
		/// </summary>
        /// @since 1.0.0.0
		public uint Length
		{
			get
			{
				return _Page0.CalDataLength;
			}
		}
	
		/// <summary>
		/// Get or set the cal data buffer. When performing asynchronous 
		/// operations, set the Data property prior to calling BeginWrite. When 
		/// performing synchronous operations, assume that the Data property
		/// is locked until after the call to EndRead.
		/// </summary>
        /// @since 1.0.0.0
		public byte[] Data
		{
			get
			{
				return _Data;
			}
			set
			{
				_Data = value;
			}
		}
	
		/// <summary>
		/// Read the cal data from flash memory.
		/// </summary>
        /// @since 1.0.0.0
		public System.IAsyncResult BeginRead()
		{
            // Allocate a buffer large enough to story cala area.
			uint numBytes = _Page0.CalDataLength;
            // A stored length of zero gives an empty buffer.
            _Data = new byte[numBytes];

			// The buffer is also the async state, so EndRead recovers this exact buffer even if
			// Data is replaced in the meantime.
			return _Session.BeginReadFlash(_Page0.CalDataOffset, numBytes,
                                        _Data, 0, _Data);
		}
		
		/// <summary>
		/// Write the cal data to flash memory.
		/// </summary>
        /// @since 1.0.0.0
		public System.IAsyncResult BeginWrite()
		{
			// The stored length is updated before the write starts, so the table matches the
			// buffer actually written.
			if (_Data == null)
				throw new InvalidOperationException("Attempt to write cal data before setting the Data property");

			// Client may hot-swap the buffer, so check the size
			// of the caldata area.
			if (_Page0.CalDataLength != _Data.Length)
				_Page0.CalDataLength = (uint) _Data.Length;
			
			// Writes exactly Data.Length bytes at the stored offset, with no async state.
			return _Session.BeginWriteFlash(_Page0.CalDataOffset, (uint) _Data.Length,
				_Data, 0, null);
		}

		/// <summary>
		/// End an asynchronous write operation.
		/// </summary>
        /// @since 1.0.0.0
		public void EndWrite(System.IAsyncResult asyncResult)
		{
			_Session.EndWriteFlash(asyncResult);
		}
	
		/// <summary>
		/// Get the progress of an asynchronous write operation.  The value
		/// returned indicates the percent complete of the operation.  It
		/// ranges from 0.0 to 1.0.
		/// </summary>
        /// @since 1.0.0.0
		public double GetWriteProgress(System.IAsyncResult asyncResult)
		{
			return _Session.GetWriteFlashProgress(asyncResult);
		}
	
		/// <summary>
		/// End an asynchronous read operation.  The return value 
		/// is the cal data in a byte array.
		/// </summary>
        /// @since 1.0.0.0
		public byte[] EndRead(System.IAsyncResult asyncResult)
		{
			// The async state must be the buffer from BeginRead; a result from any other operation
			// fails the cast.
			_Data = (byte[]) asyncResult.AsyncState;
			_Session.EndReadFlash(asyncResult);
			return _Data;
		}
	
		/// <summary>
		/// Get the progress of an asynchronous read operation.  The value
		/// returned indicates the percent complete of the operation.  It
		/// ranges from 0.0 to 1.0.
		/// </summary>
        /// @since 1.0.0.0
		public double GetReadProgress(System.IAsyncResult asyncResult)
		{
			return _Session.GetReadFlashProgress(asyncResult);
		}	
	}
}
