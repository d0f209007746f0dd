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

		/// <summary>
		/// Reverses the byte order of a 16-bit value.
		/// </summary>
		public static ushort Swap16(ushort value)
		{
			byte[] bytes = System.BitConverter.GetBytes(value);
			Swap(ref bytes[0], ref bytes[1]);
			return System.BitConverter.ToUInt16(bytes, 0);
		}

		/// <summary>
		/// Reverses the byte order of a 32-bit value.
		/// </summary>
		public static uint Swap32(uint value)
		{
			byte[] bytes = System.BitConverter.GetBytes(value);
			Swap(ref bytes[0], ref bytes[3]);
			Swap(ref bytes[1], ref bytes[2]);
			return System.BitConverter.ToUInt32(bytes, 0);
		}
	}
}
