/*
 * Writes a fixed default layout into the four U1 image table entries of flash page 0, chosen by a
 * version number, using the base class's entry setters. Each setter seeks the shared flash stream,
 * writes its field and recalculates the page-0 CRC, so building this object rewrites that CRC
 * twenty times.
 */
using System;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// 
	/// </summary>
	public class N6030AFlashPage0TableVersion : N6030AFlashPage0TableEntries
	{
		/// <summary>
		/// Constructor for DAC version support in N6030AFlashPage0TableEntries
        /// @since 1.0.0.0
		/// </summary>
		/// <param name="version"></param>
		/// <param name="writer"></param>
		/// <param name="reader"></param>
		/// <param name="crc"></param>
		public N6030AFlashPage0TableVersion(uint version, 
                                            System.IO.BinaryWriter writer,
                                            System.IO.BinaryReader reader, 
                                            N6030AFlashPage0Crc crc) : base(writer, reader, crc)
		{
			// Version 0 places the three later images 1024 pages (128 blocks) apart, at 270336,
			// 540672 and 811008 bytes, which are stored as pages 1024, 2048 and 3072.
			if (version == 0) 
			{
				DateTime time = new DateTime(2000, 1, 1);
                // 166980 is the size of an XC2V4000 bitstream

				_TableEntries[0].Voltage      = N6030AU1ImageVoltage.ThreeVolts;
				_TableEntries[0].Mode	      = N6030AU1ImageMode.Failsafe;
				// The Offset setter divides by 264, so this stores page 1; every offset here is an
				// exact multiple of a page, so the division loses nothing.
				_TableEntries[0].Offset       = 1 * AtmelAT45DB081B.NumBytesPerPage;
				_TableEntries[0].Length       = 166980;
				_TableEntries[0].CreationTime = time;

				_TableEntries[1].Voltage      = N6030AU1ImageVoltage.ThreeVolts;
				_TableEntries[1].Mode	      = N6030AU1ImageMode.Production;
                _TableEntries[1].Offset = (AtmelAT45DB081B.NumPagesPerBlock * 128) * AtmelAT45DB081B.NumBytesPerPage;
				_TableEntries[1].Length       = 166980;
                _TableEntries[1].CreationTime = time;

				_TableEntries[2].Voltage      = N6030AU1ImageVoltage.FiveVolts;
				_TableEntries[2].Mode	      = N6030AU1ImageMode.Failsafe;
                _TableEntries[2].Offset = (AtmelAT45DB081B.NumPagesPerBlock * 128 * 2) * AtmelAT45DB081B.NumBytesPerPage;
				_TableEntries[2].Length       = 166980;
                _TableEntries[2].CreationTime = time;

				_TableEntries[3].Voltage      = N6030AU1ImageVoltage.FiveVolts;
				_TableEntries[3].Mode	      = N6030AU1ImageMode.Production;
                _TableEntries[3].Offset = (AtmelAT45DB081B.NumPagesPerBlock * 128 * 3) * AtmelAT45DB081B.NumBytesPerPage;
				_TableEntries[3].Length       = 166980;
                _TableEntries[3].CreationTime = time;

			} 
            else if (version == 1) 
			{
				// Version 1 packs the images 634 pages apart, at pages 2, 636, 1270 and 1904; 634
				// * 264 = 167376 bytes, which holds a 166980-byte image that needs 633 pages.
				DateTime time = new DateTime(2000, 1, 1);

				_TableEntries[0].Voltage      = N6030AU1ImageVoltage.ThreeVolts;
				_TableEntries[0].Mode	      = N6030AU1ImageMode.Failsafe;
                _TableEntries[0].Offset       = 2 * AtmelAT45DB081B.NumBytesPerPage;
				_TableEntries[0].Length       = 166980;
				_TableEntries[0].CreationTime = time;

				// Version 1 puts both failsafe entries before the production ones; Find matches on
				// voltage and mode, so callers using it do not depend on this order.
				_TableEntries[1].Voltage      = N6030AU1ImageVoltage.FiveVolts;
				_TableEntries[1].Mode	      = N6030AU1ImageMode.Failsafe;
                _TableEntries[1].Offset = 636 * AtmelAT45DB081B.NumBytesPerPage;
				_TableEntries[1].Length       = 166980;
				_TableEntries[1].CreationTime = time;

				_TableEntries[2].Voltage      = N6030AU1ImageVoltage.ThreeVolts;
				_TableEntries[2].Mode	      = N6030AU1ImageMode.Production;
                _TableEntries[2].Offset = 1270 * AtmelAT45DB081B.NumBytesPerPage;
				_TableEntries[2].Length       = 166980;
				_TableEntries[2].CreationTime = time;

				_TableEntries[3].Voltage      = N6030AU1ImageVoltage.FiveVolts;
				_TableEntries[3].Mode	      = N6030AU1ImageMode.Production;
                _TableEntries[3].Offset = 1904 * AtmelAT45DB081B.NumBytesPerPage;
				_TableEntries[3].Length       = 166980;
				_TableEntries[3].CreationTime = time;
			}
			else
			{
                // The base constructor has already run, but it only creates entry objects, so an
                // unknown version throws before anything is written to flash.
                throw new ArgumentException("Invalid Version argument to N6030AFlashPage0TableVersion constructor");
            }
        }
    }
}
