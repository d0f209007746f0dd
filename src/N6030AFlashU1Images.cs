namespace Agilent.Api.N6030A
{
	/// <summary>
	/// The U1 FPGA firmware image slots in flash memory, one for each page-0 table entry.
	/// </summary>
	/// @since 1.0.0.0
	public class N6030AFlashU1Images
	{
		private N6030AFlashU1Image[] _Images;

		/// @since 1.0.0.0
		public N6030AFlashU1Images(InternalN6030ASession session,
								   System.IO.BinaryWriter writer,
								   System.IO.BinaryReader reader,
								   N6030AFlashPage0 page0)
		{
			_Images = new N6030AFlashU1Image[page0.TableEntries.Count];
			for (int i = 0; i < _Images.Length; i++)
				_Images[i] = new N6030AFlashU1Image(session, page0.TableEntries[i]);
		}

		/// <summary>
		/// Get the number of image slots.
		/// @since 1.0.0.0
		/// </summary>
		public int Count
		{
			get
			{
				return _Images.Length;
			}
		}

		/// <summary>
		/// Get an image slot.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AFlashU1Image this[int index]
		{
			get
			{
				return _Images[index];
			}
		}

		/// <summary>
		/// Find the first image slot for the requested image type, or null when none matches.
		/// @since 1.0.0.0
		/// </summary>
		public N6030AFlashU1Image Find(N6030AU1ImageVoltage voltage, N6030AU1ImageMode mode)
		{
			N6030AFlashU1Image answer = null;
			for (int i = 0; i < _Images.Length; i++)
			{
				if (_Images[i].Mode == mode && _Images[i].Voltage == voltage)
				{
					answer = _Images[i];
					break;
				}
			}
			return answer;
		}
	}
}
