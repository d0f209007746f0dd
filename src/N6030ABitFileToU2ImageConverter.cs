using System;
using System.IO;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for N6030ABitFileToU2ImageConverter.
	/// </summary>
	public class N6030ABitFileToU2ImageConverter
	{

		/// <summary>
		/// Reverses the bit order within one byte: 0x01 becomes 0x80 and 0x0F becomes 0xF0.
		/// </summary>
		private static byte ReverseBits(byte b)
		{
			byte tmp = 0;
			for (int i = 0; i < 8; i++)
			{
				tmp <<= 1;
				tmp |= (byte) (b % 2);
				b >>= 1;
			}
			return tmp;
		}

		/// <summary>
		/// Reads length bytes, drops everything before the sync word, pads to a multiple of 8 bytes
		/// and bit-reverses every byte.
		/// </summary>
		public static byte[] Convert(Stream stream, int length)
		{
            byte[] bytes = new byte[length];

            // Read the file into a buffer, until it is full or the stream ends
			stream.ReadAtLeast(bytes, bytes.Length, false);

            int syncWordIndex = 0;
            // Locate the synchronization word
            for (; syncWordIndex + 7 < bytes.Length; syncWordIndex++)
            {
                // The image keeps the sync word: it starts at the first of the four 0xFF bytes.
                if (bytes[syncWordIndex + 0] == 0xff &&
                    bytes[syncWordIndex + 1] == 0xff && 
                    bytes[syncWordIndex + 2] == 0xff && 
                    bytes[syncWordIndex + 3] == 0xff &&
                    bytes[syncWordIndex + 4] == 0xaa &&
                    bytes[syncWordIndex + 5] == 0x99 &&
                    bytes[syncWordIndex + 6] == 0x55 &&
                    bytes[syncWordIndex + 7] == 0x66)
                    break;
            }

            // Check for sync-not-found
            if (syncWordIndex + 7 >= bytes.Length)
                throw new ArgumentException("Could not find synchronization word.");

            // Create a buffer that holds just the FPGA image
            int fpgaImageLength = bytes.Length - syncWordIndex;
            // Rounds up to a multiple of 8: 1000 bytes stay 1000, and 1001 become 1008. The
            // padding stays zero, and reversing zero leaves zero.
            byte[] fpgaImage = new byte[(fpgaImageLength + 7) / 8 * 8];
            Array.Copy(bytes, syncWordIndex, fpgaImage, 0, fpgaImageLength);

            // Reverse the bits of each byte into FPGA-image format
			// The padding bytes are reversed too, so the whole output is in reversed bit order.
			for (int i = 0; i < fpgaImage.Length; i++)
				fpgaImage[i] = ReverseBits(fpgaImage[i]);

			return fpgaImage;
		}
	}
}
