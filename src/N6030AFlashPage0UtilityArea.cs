using System;
using System.Text;
using System.IO;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for N6030AFlashPage0UtilityArea.
	/// </summary>
    /// @since 1.0.0.0
	public class N6030AFlashPage0UtilityArea
	{
		private System.IO.BinaryWriter _Writer;
		private System.IO.BinaryReader _Reader;
		private N6030AFlashPage0Crc _Crc;

		/// <summary>
		/// Accepts letters, digits, period and space. char.IsLetterOrDigit also accepts non-ASCII
		/// letters.
		/// </summary>
		private static bool IsValidChar(char c)
		{
			bool valid		= false;
			char[] goodOnes = {'.', ' '};
			
			if (char.IsLetterOrDigit(c))
			{
				valid = true;
			}
			else
			{
			    for (int i = 0; i < goodOnes.Length; i++)
			    {
				    if (c == goodOnes[i])
				    {
					    valid = true;
					    break;
				    }
			    }
			}
			return valid;
		}

		/// <summary>
		/// Copies at most numBytes ASCII bytes and zero-fills the rest, so a string of exactly
		/// numBytes characters gets no NUL terminator. Disallowed characters become '?', and a null
		/// string throws.
		/// </summary>
		private static byte[] StringToBytes(string str, int numBytes)
		{
			byte[] answer = new byte[numBytes];
			Encoding.ASCII.GetBytes(str, 0, str.Length < numBytes ? str.Length : numBytes, answer, 0);
			for (int i = 0; i < answer.Length; i++)
			{
				// See if we've reached the nul terminator at the end
				// of the ASCII-encoded C string.
				if (answer[i] == 0)
					break;

				// Ensure that the character is valid.
				if (!IsValidChar((char) answer[i]))
					answer[i] = (byte) '?';
			}
			return answer;
		}

		/// <summary>
		/// Reads up to the first NUL, or the whole field when there is none. Any disallowed byte
		/// before the NUL turns the whole result into NOT SET, and a field that starts with NUL
		/// gives an empty string.
		/// </summary>
		private static string BytesToString(byte[] bytes)
		{
			// Where is the NUL terminator?
			int position = Array.IndexOf(bytes, (byte) 0);

            for(int i=0; i<bytes.Length; i++)
            {
                if(bytes[i] == 0) break;
                if(IsValidChar((char) bytes[i]) == false)
                {
                    string answer = "NOT SET";
                    return answer;
                }
            }

			return Encoding.ASCII.GetString(bytes, 0, position > -1 ? position : bytes.Length);
		}

        /// @since 1.0.0.0
		public N6030AFlashPage0UtilityArea(System.IO.BinaryWriter writer,
					        System.IO.BinaryReader reader,
							N6030AFlashPage0Crc crc)
		{
			_Writer = writer;
			_Reader = reader;
			_Crc    = crc;
		}
	
		/// <summary>
		/// Read or set the utility area version, which indicates
		/// which and how some items in the utility area are interpreted.
		/// @since 1.0.0.0
		/// </summary>
		public byte Version
		{
			get
			{
				// Page-0 layout: Version 48, BarCode 49-69, BoardVersion 70-77, TesterID 78-85,
				// LastTestDate 86-95, LastTestStatus 96, Name 97-117, image creation times
				// 118-149, CalDataOffset 150-153, CalDataLength 154-157. The fields are packed, so
				// resizing one shifts every field after it.
				_Reader.BaseStream.Position = 48;
				byte version = _Reader.ReadByte();
				return version;
			}
			set
			{
				_Writer.BaseStream.Position = 48;
				_Writer.Write(value);
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Read or set the instrument's supplied barcode number.
		/// </summary>
        /// @since 1.0.0.0
		public string BarCode
		{
			get
			{
				_Reader.BaseStream.Position = 49;
				byte[] bytes = _Reader.ReadBytes(21);
				return BytesToString(bytes);
			}
			set
			{
				_Writer.BaseStream.Position = 49;
				_Writer.Write(StringToBytes(value, 21));
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Read or set the instrument's board version.
		/// </summary>
        /// @since 1.0.0.0
		public string BoardVersion
		{
			get
			{
				_Reader.BaseStream.Position = 70;
				byte[] bytes = _Reader.ReadBytes(8);
				return BytesToString(bytes);
			}
			set
			{
				_Writer.BaseStream.Position = 70;
				_Writer.Write(StringToBytes(value, 8));
				_Crc.Recalculate();
			}
		}

		/// <summary>
		/// Read or set the manufacturers tester ID.
		/// </summary>
        /// @since 1.0.0.0
		public string TesterID
		{
			get
			{
				_Reader.BaseStream.Position = 78;
				byte[] bytes = _Reader.ReadBytes(8);
				return BytesToString(bytes);
			}
			set
			{
				_Writer.BaseStream.Position = 78;
				_Writer.Write(StringToBytes(value, 8));
				_Crc.Recalculate();
			}
		}

		/// <summary>
		/// Read or set the manufacturer's last test date.
		/// </summary>
        /// @since 1.0.0.0
		public string LastTestDate
		{
			get
			{
				_Reader.BaseStream.Position = 86;
				byte[] bytes = _Reader.ReadBytes(10);
				return BytesToString(bytes);
			}
			set
			{
				_Writer.BaseStream.Position = 86;
				_Writer.Write(StringToBytes(value, 10));
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Read or set the LastTestStatus.  The value returned indicates the Pass or Fail
		/// results of the last successful instrument test.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AMTAStatus LastTestStatus
		{
			get
			{
				_Reader.BaseStream.Position = 96;
				byte status = _Reader.ReadByte();
				// A byte is never negative, and any value above 3 reads as 0. The setter stores
				// the enum's byte as given.
				if (status < 0 || status > 3)
					status = 0;
				return (N6030AMTAStatus) status;
			}
			set
			{
				_Writer.BaseStream.Position = 96;
				_Writer.Write((byte) value);
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Read or set the instrument's Name.  This is a character-string
		/// that the user generally supplies to create an alias.
		/// @since 1.0.0.0
		/// </summary>
		public string Name
		{
			get
			{
				_Reader.BaseStream.Position = 97;
				byte[] bytes = _Reader.ReadBytes(21);
				return BytesToString(bytes);
			}
			set
			{
				_Writer.BaseStream.Position = 97;
				_Writer.Write(StringToBytes(value, 21));
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Read or set the CalDataOffset.  The Cal data offset is the location in 
        /// flash memory where the N6030A will store calibration data.
        /// @since 1.0.0.0
		/// </summary>
		public uint CalDataOffset
		{
			get
			{
				// Unlike the image-table fields, these 32-bit values are stored without byte
				// swapping, in BinaryWriter's little-endian order.
				_Reader.BaseStream.Position = 150;
				uint result = _Reader.ReadUInt32();
				return result;
			}
			set
			{
				_Writer.BaseStream.Position = 150;
				_Writer.Write(value);
				_Crc.Recalculate();
			}
		}
	
		/// <summary>
		/// Read or set the length of the cal data area.  
        /// @since 1.0.0.0
		/// </summary>
		public uint CalDataLength
		{
			get
			{
				_Reader.BaseStream.Position = 154;
				uint length = _Reader.ReadUInt32();
				return length;
			}
			set
			{
				_Writer.BaseStream.Position = 154;
				_Writer.Write(value);
				_Crc.Recalculate();
			}
		}
	}
}
