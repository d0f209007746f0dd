using System.IO;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Working models for N6030A firmware maintenance
	/// </summary>
    /// @since 1.0.0.0
	public class N6030AFlashPage0Crc
	{
		private System.IO.BinaryWriter _Writer;
		private System.IO.BinaryReader _Reader;

        /// @since 1.0.0.0
		public N6030AFlashPage0Crc(System.IO.BinaryWriter writer,
							  System.IO.BinaryReader reader)
		{
			_Writer = writer;
			_Reader = reader;
		}

		/// <summary>
		/// Read the CRC value at the end of page 0 of flash memory.
		/// </summary>
        /// @since 1.0.0.0
		public ushort Value
		{
			get
			{
				// Bytes 0 to 261 are protected, and the CRC fills the last two bytes of the
				// 264-byte page.
				_Reader.BaseStream.Position = 262;
				ushort crc = ByteSwapper.Swap16(_Reader.ReadUInt16());
				return crc;
			}
		}
	
		/// <summary>
		/// Recalculate the CRC value at the end of page 0 of flash memory.
		/// </summary>
        /// @since 1.0.0.0
		public void Recalculate()
		{
            // Read the 262 page-0 CRC-protected bytes
            _Reader.BaseStream.Position = 0;
            // The writer shares this stream, so this 262-byte read leaves the position at 262,
            // where the new CRC is written.
            byte[] page0 = _Reader.ReadBytes(262);

            // Generate the new CRC
            ushort crc = new UsbCrcGenerator().GenerateCrc(page0);

            // Write it to flash
            _Writer.Write(ByteSwapper.Swap16(crc));
		}
	}
}
