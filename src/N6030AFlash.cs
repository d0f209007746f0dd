using System.IO;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for N6030AFlash.
	/// </summary>
    /// @since 1.0.0.0
	public class N6030AFlash
	{
		private N6030AFlashPage0 _Page0;
		private N6030AFlashPage1 _Page1;
		private N6030AFlashU1Images _U1Images;
		private N6030AFlashPage0UtilityArea _UtilityArea;
		private N6030AFlashCalData _CalData;
		private N6030AFlashUserKeys _UserKeys;

        /// @since 1.0.0.0
		public N6030AFlash(InternalN6030ASession session)
		{		
			// One flash stream backs both the reader and the writer, so every page-0 accessor
			// seeks before it reads or writes.
			N6030AFlashStream stream = new N6030AFlashStream(session);
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

			// Page0 must exist before the U1 images and utility area that take it, and the utility
			// area must exist before the cal data.
			_Page0		 = new N6030AFlashPage0(writer, reader);
			_Page1		 = new N6030AFlashPage1(session);
			_U1Images	 = new N6030AFlashU1Images(session, writer, reader, _Page0);
			_UtilityArea = _Page0.UtilityArea;
			_CalData	 = new N6030AFlashCalData(session, writer, reader, _UtilityArea);
			_UserKeys	 = new N6030AFlashUserKeys(session, writer, reader);
		}
	
		/// <summary>
		/// Get the object to manipulate U1 FPGA firmware images.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AFlashU1Images U1Images
		{
			get
			{
				return _U1Images;
			}
		}
	
		/// <summary>
		/// Get the object to manipulate the utility area.
		/// </summary>
        /// @since 1.0.0.0
		public N6030AFlashPage0UtilityArea UtilityArea
		{
			get
			{
				return _UtilityArea;
			}
		}

		/// <summary>
		/// Get the object to manipulate page 1 of flash memory.
		/// </summary>
        /// @since 1.0.0.0
		public N6030AFlashPage1 Page1
		{
			get
			{
				return _Page1;
			}
		}
	
		/// <summary>
		/// Get the object to manipulate the cal data.
		/// </summary>
        /// @since 1.0.0.0
		public N6030AFlashCalData CalData
		{
			get
			{
				return _CalData;
			}
		}
	
		/// <summary>
		/// Get the object to manipulate user keys.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AFlashUserKeys UserKeys
		{
			get
			{
				return _UserKeys;
			}
		}		

		/// <summary>
		/// Get the CRC value of page 0
		/// @since 1.0.0.0
		/// </summary>
		public ushort Crc
		{
			get
			{
				// Returns the CRC stored in flash; nothing is recomputed here.
				return _Page0.Crc;
			}
		}
	}
}
