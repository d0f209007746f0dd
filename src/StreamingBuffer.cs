namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Wraps an <see cref="InternalStreamingBuffer"/> and exposes the
	/// functionality for receiving bytes in USB bulk transfer mode.
	/// </summary>
	public class StreamingBuffer
	{
		/// <summary>
		/// All members delegate to this instance; a null passed to the constructor only fails on
		/// first use.
		/// </summary>
		private InternalStreamingBuffer	_InternalStreamingBuffer;

		/// <summary>
		/// Constructs an instance of the <see cref="StreamingBuffer"/> from the
		/// underlying <see cref="InternalStreamingBuffer"/> instance.
		/// </summary>
		/// <param name="internalStreamingBuffer">
		/// The underlying <see cref="InternalStreamingBuffer"/> instance which manages
		/// receiving bytes in USB bulk transfer mode.
		/// </param>
		public StreamingBuffer(
			InternalStreamingBuffer	internalStreamingBuffer)
		{
			_InternalStreamingBuffer = internalStreamingBuffer;
		}

		/// <summary>
		/// Gets the underlying <see cref="InternalStreamingBuffer"/> instance which
		/// manages receiving bytes in USB bulk transfer mode.
		/// </summary>
		public InternalStreamingBuffer InternalStreamingBuffer
		{
			get
			{
				return _InternalStreamingBuffer;
			}
		}

		/// <summary>
		/// Allows you to get or set a byte within the buffer at a specified index.
		/// </summary>
		public byte this[int index]
		{
			get
			{
				return _InternalStreamingBuffer[index];
			}
			set
			{
				_InternalStreamingBuffer[index] = value;
			}
		}
		/// <summary>
		/// Gets the byte buffer used to receive bytes.
		/// </summary>
		public byte[] Bytes
		{
			get
			{
				return _InternalStreamingBuffer.Bytes;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the memory used to receive bytes has been allocated.
		/// </summary>
		public bool IsAllocated
		{
			get
			{
				return _InternalStreamingBuffer.IsAllocated;
			}
		}
		/// <summary>
		/// Gets the offset from <see cref="Bytes"/> to begin streaming bytes.  For example, this
		/// could be a result of calculating the 512 byte boudary required for USB bulk transfer
		/// mode.
		/// </summary>
		public int Offset
		{
			get
			{
				// Streaming starts at Bytes[Offset], not at index zero, so callers must add Offset
				// when addressing received data.
				return _InternalStreamingBuffer.Offset;
			}
		}

		/// <summary>
		/// Gets the number of bytes in the byte buffer that can be streamed from the
		/// <see cref="Offset"/> position.  This property does not include the balance of
		/// bytes from the end of the byte buffer to the <see cref="Offset"/> position.
		/// </summary>
		public int Length
		{
			get
			{
				// Counted from Offset, so Offset plus Length is the last usable position; bytes
				// beyond it are not part of the stream.
				return _InternalStreamingBuffer.Length;
			}
		}
		/// <summary>
		/// Frees the internal byte buffer used to receive bytes.
		/// </summary>
		public void Free()
		{
			// After this, Bytes and the indexer depend on the underlying buffer's own state; check
			// IsAllocated before reusing.
			_InternalStreamingBuffer.Free();
		}
	}
}
