/*
 * Geometry constants for the flash chip: 4096 pages of 264 bytes, in 512 blocks of eight pages,
 * giving 1081344 bytes in all and 2112 bytes per block.
 */
namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for AtmelAT45DB081B.
	/// </summary>
	class AtmelAT45DB081B
	{
		public const uint NumBytesPerPage = 264;
		public const uint NumPages        = 4096;
		public const uint NumPagesPerBlock = 8;
		public const uint NumBlocks        = 512;
		public const uint NumBytes         = NumBytesPerPage * NumPages;
		public const uint NumBytesPerBlock = NumBytesPerPage * NumPagesPerBlock;

	}
}
