namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for ByteSwapper.
	/// </summary>
	class ByteSwapper
	{
		/// <summary>
		/// Exchanges the two referenced bytes in place.
		/// </summary>
		public static void Swap(ref byte one, ref byte two)
		{
			byte c = one;
			one = two;
			two = c;
		}
	}
}
