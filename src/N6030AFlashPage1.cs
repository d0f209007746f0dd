using System;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for N6030AFlashPage1.
	/// </summary>
    /// @since 1.0.0.0
	public class N6030AFlashPage1
	{
		/// <summary>
		/// Page 1 is one 264-byte page that starts at flash offset 264, so this size also serves as
		/// the read offset.
		/// </summary>
		private const uint PAGE_SIZE = AtmelAT45DB081B.NumBytesPerPage;
        private byte[] _Data = null;
		private InternalN6030ASession _Session;

        /// @since 1.0.0.0
		public N6030AFlashPage1(InternalN6030ASession session)
        {
            _Session = session;
        }
	
		/// <summary>
		/// Get or set the data in flash memory page 1.  When performing asynchronous 
		/// operations, set the Data property prior to calling Write. When 
		/// performing synchronous operations, read the Data property after calling Read.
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
                if (value.Length != PAGE_SIZE)
					throw new System.ArgumentException("Data length must be 264 bytes");
				_Data = value;
			}
		}

        /// <summary>Get the instrument's configured model number; "N8241A" or "N8242A".</summary>
		/// <remarks>
        /// On boards whose Quietus Synthesizer U1 image revision is less than
        /// 0x41320000, the firmware doesn't contain the proper handling for this
        /// two-character, plus NUL terminator string stored in flash.   In these
        /// cases, the driver shall return a value of N8241A.
        /// </remarks>
        /// @since 1.0.0.0
		public string ModelNumber
		{
			get
			{
                uint quietusRevision = _Session.U1Revision;
                bool isA = true;

                // Below this revision the result is always N8241A, and flash is never read.
                if (quietusRevision >= 0x41320000)
                {
                    // Page 1 is read once and then cached. If Data was set by the caller, that
                    // buffer is used instead of flash.
                    if (_Data == null)
                    {
                        System.IAsyncResult ar = BeginRead();
                        EndRead(ar);
                    }
                    // Byte 1 of page 1: 0x0A gives N8242A, 0x0F gives N8241A, and any other value
                    // throws InvalidOperationException.
                    switch (_Data[1])
                    {
                        case 0x0A:
                            isA = false; break;
                        case 0x0F:
                            break;
                        default:
                            throw new InvalidOperationException("Flash Memory is Corrupted");
                    }
                }

                if (isA == false)
				    return "N8242A";

                return "N8241A";
			}
		}

		/// <summary>
		/// Read the contents of flash memory page 1 asynchronously.
		/// @since 1.0.0.0
		/// </summary>
		public System.IAsyncResult BeginRead()
		{
			// Each read replaces Data with a fresh buffer, which also travels as the async state
			// that EndRead expects.
			_Data = new byte[PAGE_SIZE];
			return _Session.BeginReadFlash(PAGE_SIZE, PAGE_SIZE, _Data, 0, _Data);
		}
	
		/// <summary>
		/// End an asynchronous read operation.  The return value 
		/// is the contents of flash memory page 1 in an array of 264 bytes..
		/// @since 1.0.0.0
		/// </summary>
		public byte[] EndRead(System.IAsyncResult asyncResult)
		{
			_Data = (byte[]) asyncResult.AsyncState;
			_Session.EndReadFlash(asyncResult);
			return _Data;
		}
	}
}
