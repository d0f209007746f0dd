using System;
using System.IO;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// A seekable stream over the board's whole flash memory. Every read and write goes to the
	/// board at <see cref="Position"/> through the session's flash calls.
	/// </summary>
	class N6030AFlashStream : Stream
	{
		private InternalN6030ASession _Session;
		private long _Position;

		/// @since 1.0.0.0
		public N6030AFlashStream(InternalN6030ASession session)
		{
			_Session = session;
		}

		public override bool CanRead
		{
			get { return true; }
		}

		public override bool CanSeek
		{
			get { return true; }
		}

		public override bool CanWrite
		{
			get { return true; }
		}

		/// <summary>
		/// The size of the flash memory.
		/// </summary>
		public override long Length
		{
			get { return AtmelAT45DB081B.NumBytes; }
		}

		public override long Position
		{
			get { return _Position; }
			set { _Position = value; }
		}

		/// <summary>
		/// Reads from flash at the current position; a read is cut short at the end of flash.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			count = (int) Math.Max(0, Math.Min(count, Length - _Position));
			if (count == 0)
				return 0;
			IAsyncResult ar = _Session.BeginReadFlash((uint) _Position, (uint) count, buffer, (uint) offset, null);
			_Session.EndReadFlash(ar);
			_Position += count;
			return count;
		}

		/// <summary>
		/// Writes to flash at the current position.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			IAsyncResult ar = _Session.BeginWriteFlash((uint) _Position, (uint) count, buffer, (uint) offset, null);
			_Session.EndWriteFlash(ar);
			_Position += count;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			if (origin == SeekOrigin.Current)
				offset += _Position;
			else if (origin == SeekOrigin.End)
				offset += Length;
			_Position = offset;
			return _Position;
		}

		/// <summary>
		/// Writes go straight to flash, so there is nothing to flush.
		/// </summary>
		public override void Flush()
		{
		}

		/// <summary>
		/// The flash size is fixed.
		/// </summary>
		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}
	}
}
