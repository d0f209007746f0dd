using System;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// One U1 FPGA firmware image slot in flash memory. Its fields are those of its page-0 table
	/// entry, so each set keeps the page-0 CRC.
	/// </summary>
	/// @since 1.0.0.0
	public class N6030AFlashU1Image
	{
		private InternalN6030ASession _Session;
		private N6030AFlashPage0TableEntry _Entry;
		/// <summary>
		/// The last write begun on this slot; null until one is.
		/// </summary>
		private IAsyncResult _AsyncResult = null;

		/// @since 1.0.0.0
		public N6030AFlashU1Image(InternalN6030ASession session,
								  N6030AFlashPage0TableEntry entry)
		{
			_Session = session;
			_Entry	 = entry;
		}

		/// <summary>
		/// Get or set the target voltage for this image.
		/// </summary>
		/// @since 1.0.0.0
		public N6030AU1ImageVoltage Voltage
		{
			get { return _Entry.Voltage; }
			set { _Entry.Voltage = value; }
		}

		/// <summary>
		/// Get or set the target mode for this image.
		/// </summary>
		/// @since 1.0.0.0
		public N6030AU1ImageMode Mode
		{
			get { return _Entry.Mode; }
			set { _Entry.Mode = value; }
		}

		/// <summary>
		/// Get or set the offset, in bytes, of this image in flash memory.
		/// </summary>
		/// @since 1.0.0.0
		public uint Offset
		{
			get { return _Entry.Offset; }
			set { _Entry.Offset = value; }
		}

		/// <summary>
		/// Get or set the length of this image in flash memory.
		/// </summary>
		/// @since 1.0.0.0
		public uint Length
		{
			get { return _Entry.Length; }
			set { _Entry.Length = value; }
		}

		/// <summary>
		/// Get or set the time of this image's creation.
		/// </summary>
		/// @since 1.0.0.0
		public DateTime CreationTime
		{
			get { return _Entry.CreationTime; }
			set { _Entry.CreationTime = value; }
		}

		/// <summary>
		/// Write an image to flash memory at this slot's offset, recording its length, CRC and
		/// creation time in the table entry.
		/// </summary>
		/// @since 1.0.0.0
		public IAsyncResult BeginWriteImage(N6030AU1Image image)
		{
			_Entry.Length		= (uint) image.Length;
			_Entry.Crc			= image.Crc;
			_Entry.CreationTime	= image.CreationTime;
			_AsyncResult = _Session.BeginWriteFlash(_Entry.Offset, (uint) image.Length, image.Bytes, 0, null);
			return _AsyncResult;
		}

		/// <summary>
		/// End an asynchronous image write.
		/// </summary>
		/// @since 1.0.0.0
		public void EndWriteImage(IAsyncResult asyncResult)
		{
			_Session.EndWriteFlash(asyncResult);
		}

		/// <summary>
		/// Get the progress, from 0.0 to 1.0, of an image write; with null, of the last write
		/// begun on this slot, and 0.0 while none has begun.
		/// </summary>
		/// @since 1.0.0.0
		public double GetWriteImageProgress(IAsyncResult asyncResult)
		{
			if (asyncResult == null)
				asyncResult = _AsyncResult;
			if (asyncResult == null)
				return 0.0;
			return _Session.GetWriteFlashProgress(asyncResult);
		}
	}
}
