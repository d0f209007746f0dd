namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for N6030AFlashPage0.
	/// @since 1.0.0.0
	/// </summary>
	public class N6030AFlashPage0
	{
		private N6030AFlashPage0Crc _Crc;
		private N6030AFlashPage0TableEntries _TableEntries;
		private N6030AFlashPage0UtilityArea _UtilityArea;
	
        /// @since 1.0.0.0
		public N6030AFlashPage0(System.IO.BinaryWriter writer,
			                    System.IO.BinaryReader reader) 
		{
			// One CRC object is shared, so writes through either the table entries or the utility
			// area recompute the same page-0 CRC.
			_Crc 		   = new N6030AFlashPage0Crc(writer, reader);
			_TableEntries  = new N6030AFlashPage0TableEntries(writer, reader, _Crc);
			_UtilityArea   = new N6030AFlashPage0UtilityArea(writer, reader, _Crc);
		}
	
		/// <summary>
		/// Get the object to manipulate the N6030A's flash-resident
		/// U1 firmware image table entries.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AFlashPage0TableEntries TableEntries
		{
			get
			{
				return _TableEntries;
			}
		}

		/// <summary>
		/// Get the instrument's user information data area.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AFlashPage0UtilityArea UtilityArea
		{
			get
			{
				return _UtilityArea;
			}
		}
	
		/// <summary>
		/// Get the CRC value of the page.
		/// @since 1.0.0.0
		/// </summary>
		public ushort Crc
		{
			get
			{
				// Reads the stored CRC without recalculating it.
				return _Crc.Value;
			}
		}
	}
}
