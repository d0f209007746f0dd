using System;
using System.IO;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for N6030AFlashPage0Table.
	/// </summary>
	public class N6030AFlashPage0TableEntry
	{
		private System.IO.BinaryWriter _Writer;
		private System.IO.BinaryReader _Reader;
		private N6030AFlashPage0Crc _Crc;
		/// <summary>
		/// Each entry is a 12-byte record at index * 12: voltage char, mode char, 16-bit page
		/// number, 32-bit length, 16-bit CRC, then two bytes this class never touches. Four records
		/// fill bytes 0 to 47.
		/// </summary>
		private int _Index;

        /// @since 1.0.0.0
		public N6030AFlashPage0TableEntry(System.IO.BinaryWriter writer,
								System.IO.BinaryReader reader,
								N6030AFlashPage0Crc crc,
								int index)
		{
		    _Writer = writer;
		    _Reader = reader;
		    _Crc    = crc;
		    _Index  = index;
		}
	
		/// <summary>
		/// Get or set the target voltage for this image.
		/// </summary>
        /// @since 1.0.0.0
		public N6030AU1ImageVoltage Voltage
		{
			get
			{
				_Reader.BaseStream.Position = _Index * 12;
				sbyte voltage = _Reader.ReadSByte();
				// Any byte other than '3' reads as FiveVolts.
				if (voltage == '3')
					return N6030AU1ImageVoltage.ThreeVolts;
				return N6030AU1ImageVoltage.FiveVolts;
			}
			set
			{
				_Writer.BaseStream.Position = _Index * 12;
				_Writer.Write((sbyte) (value == N6030AU1ImageVoltage.ThreeVolts ? '3' : '5'));
				// Every setter recomputes the page-0 CRC so the page stays valid after each
				// single-field write.
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Get or set the target mode for this image.
		/// </summary>
        /// @since 1.0.0.0
		public N6030AU1ImageMode Mode
		{
			get
			{
				_Reader.BaseStream.Position = _Index * 12 + 1;
				sbyte mode = _Reader.ReadSByte();
				// Any byte other than 'F' reads as Production.
				if (mode == 'F')
					return N6030AU1ImageMode.Failsafe;
				return N6030AU1ImageMode.Production;
			}
			set
			{
				_Writer.BaseStream.Position = _Index * 12 + 1;
				_Writer.Write((sbyte) (value == N6030AU1ImageMode.Production ? 'P' : 'F'));
				_Crc.Recalculate();
			}
		}

        /// <summary>Get or set the offset, in bytes, of this image in flash memory.</summary>
        /// <remarks>
		/// The offset must be a multiple of 8 KBytes, as the Atmel memory used to hold
		/// these images requires granularity to the erase-sector level.
		///</remarks>
        /// @since 1.0.0.0
		public uint Offset
		{
			get
			{
				_Reader.BaseStream.Position = _Index * 12 + 2;
				ushort offset = _Reader.ReadUInt16();

				// Swap the 16-bits to account for the write performed in the writer stream.
				ushort correct = ByteSwapper.Swap16(offset);
				// Stored as a page count, so a stored 636 reads back as 167904 bytes.
				return AtmelAT45DB081B.NumBytesPerPage * correct;
			}
			set
			{
                // Integer division truncates, so an offset that is not a page multiple is rounded
                // down: 600 is stored as page 2 and reads back as 528.
                ushort shifted = (ushort)(value / AtmelAT45DB081B.NumBytesPerPage);
				_Writer.BaseStream.Position = _Index * 12 + 2;
				_Writer.Write(ByteSwapper.Swap16(shifted));
				_Crc.Recalculate();
			}
		}

        /// <summary>Get or set the length of this image in flash memory.</summary>
        /// <remarks> The length must be a multiple of 8 KBytes, as the Atmel memory used to hold
        /// these images requires granularity to the erase-sector level.
        ///</remarks>
        /// @since 1.0.0.0
		public uint Length
		{
			get
			{
				_Reader.BaseStream.Position = _Index * 12 + 4;
				uint length = _Reader.ReadUInt32();

				// Swap the 32-bits to account for the write performed in the writer stream.
				length = ByteSwapper.Swap32(length);

				return length;
			}
			set
			{
				_Writer.BaseStream.Position = _Index * 12 + 4;

				// Swap the 32-bits to account for the write performed in the writer stream.
				uint swapme = ByteSwapper.Swap32(value);

				_Writer.Write(swapme);
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Get or set the CRC for this image.
		/// </summary>
        /// @since 1.0.0.0
		public ushort Crc
		{
			get
			{
				_Reader.BaseStream.Position = _Index * 12 + 8;				
				ushort crc = _Reader.ReadUInt16();

				// Swap the 16-bits to account for the write performed in the writer stream.
				ushort answer = ByteSwapper.Swap16(crc);
				return answer;
			}
			set
			{
				_Writer.BaseStream.Position = _Index * 12 + 8;

				// Swap the 16-bits to account for the write performed in the writer stream.
				_Writer.Write(ByteSwapper.Swap16(value));
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Get or set the time of this image's creation.
		/// </summary>
        /// @since 1.0.0.0
		public DateTime CreationTime
		{
			get
			{
				// Creation times sit outside the 12-byte records, with one 8-byte tick count per
				// entry in bytes 118 to 149. They are written without byte swapping.
				_Reader.BaseStream.Position = 118 + _Index * 8;
				long ticks = _Reader.ReadInt64();
			    // Only Ticks are stored, so DateTimeKind is lost. A negative or out-of-range tick
			    // count makes this constructor throw.
			    return new DateTime(ticks);
			}
			set
			{
				_Writer.BaseStream.Position = 118 + _Index * 8;
				_Writer.Write(value.Ticks);
				_Crc.Recalculate();
			}
		}
	}
}
