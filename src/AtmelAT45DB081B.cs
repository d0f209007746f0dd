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
		/// <summary>
		/// Equals 264 * 4096; update it by hand if the page size or page count changes.
		/// </summary>
		public const uint NumBytes         = 1081344; //NumBytesPerPage * NumPages;
		/// <summary>
		/// Equals 264 * 8.
		/// </summary>
		public const uint NumBytesPerBlock = 2112; //NumBytesPerPage *NumPagesPerBlock;

	}
}
