using System;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Generates 16 bit CRCs for the USB calibration block according to the following
	/// polynomial: x16 + x15 + x2 + 1.
	/// </summary>
	public class UsbCrcGenerator
	{
		#region Public Methods

		/// <summary>
		/// Generates a CRC based on the specified array of bytes.
		/// </summary>
		/// <param name="bytes">The data to generate the CRC from.</param>
		/// <returns>The generated CRC.</returns>
		public UInt16 GenerateCrc(
			byte[]	bytes)
		{
			int	crc;

			crc = 0;
			for (int i = 0; (i < bytes.Length); ++i)
			{
				int		j;
				int		newBit;
				int		data;

				data	= bytes[i];
				for (j = 7; (j >= 0); --j)
				{
					// Processes bits from most significant first, XORing the data bit with the top
					// CRC bit.
					newBit	= ((data >> j) ^ (crc >> 15)) & 1;
					crc		<<= 1;
					if (newBit != 0)
					{
						crc	^= 0x8005;	// 1000 0000 0000 0101
					}
				}
			}
			// crc is an int and keeps shifting left past 16 bits, so the mask keeps only the low
			// 16 bits; an empty array yields 0.
			return (UInt16) (crc & 0xFFFF);
		}
		#endregion Public Methods
	}
}
