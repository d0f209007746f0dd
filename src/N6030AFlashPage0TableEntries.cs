namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for N6030AFlashPage0Table.
	/// </summary>
    /// @since 1.0.0.0
	public class N6030AFlashPage0TableEntries
	{
		protected N6030AFlashPage0TableEntry[] _TableEntries;

        /// @since 1.0.0.0
		public N6030AFlashPage0TableEntries(System.IO.BinaryWriter writer,
							System.IO.BinaryReader reader,
							N6030AFlashPage0Crc crc)
        {
            // Always four entries. Each is a live view over flash, not a copy, so reads reflect
            // the current flash contents.
            _TableEntries = new N6030AFlashPage0TableEntry[4];
			for (int i = 0; i < _TableEntries.Length; i++)
                _TableEntries[i] = new N6030AFlashPage0TableEntry(writer, reader, crc, i);
		}
	
		/// <summary>
		/// Get the number of entries in the table.
		/// @since 1.0.0.0
		/// </summary>
		public int Count
		{
			get
			{
				return _TableEntries.Length;
			}
		}
	
		/// <summary>
		/// Get an entry in the table.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AFlashPage0TableEntry this[int index]
		{
			get
			{
				return _TableEntries[index];
			}
		}
	
		/// <summary>
		/// Find the entry for the requested image type.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AFlashPage0TableEntry Find(N6030AU1ImageVoltage voltage, N6030AU1ImageMode mode)
		{
			N6030AFlashPage0TableEntry answer = null;
			for (int i = 0; i < _TableEntries.Length; i++)
			{
				// Each comparison reads flash. The first entry matching both fields wins, and null
				// comes back when none does.
				if (_TableEntries[i].Mode == mode && _TableEntries[i].Voltage == voltage)
				{
					answer = _TableEntries[i];
					break;
				}
			}
			return answer;
		}
	}
}
