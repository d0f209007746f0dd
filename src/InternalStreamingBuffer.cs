namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Underlies <see cref="StreamingBuffer"/> and provides functionality not exposed by the driver.
	/// </summary>
	public interface InternalStreamingBuffer
	{
		#region Properties
		/// <summary> 
		/// Allows you to get or set a byte within the buffer at a specified index.
		/// </summary>
		byte this[int index] { get; set; }
		/// <summary>
		/// Gets the byte buffer used to receive bytes.
		/// </summary>
		byte[] Bytes { get; }
		/// <summary>
		/// Gets a value indicating whether the memory used to receive bytes has been allocated.
		/// </summary>
		bool IsAllocated { get; }
		/// <summary>
		/// Gets the offset from <see cref="StreamingBuffer.Bytes"/> to begin streaming
		/// bytes.  For example, this could be a result of calculating the 512 byte boudary required
		/// for USB bulk transfer mode.
		/// </summary>
		int Offset { get; }
		/// <summary>
		/// Gets the number of bytes in the byte buffer that can be streamed from the
		/// <see cref="Offset"/> position.  This property does not include the balance of
		/// bytes from the end of the byte buffer to the <see cref="Offset"/> position.
		/// </summary>
		int Length { get; }
		#endregion Properties

		#region Methods
		/// <summary>
		/// Frees the internal byte buffer used to receive bytes.
		/// </summary>
		void Free();
		#endregion Methods
	}
}
