using System.Collections;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Provides an enumerator for a list of <see cref="N6030AU1Image"/> objects.
	/// </summary>
	public class N6030AU1Images : IEnumerable
	{
		/// <summary>
		/// Holds N6030AU1Image instances in insertion order; nothing stops two entries sharing the
		/// same voltage and mode.
		/// </summary>
		private ArrayList	_Images;

		#region Constructors
		/// <summary>
		/// Constructs this instance of <see cref="N6030AU1Images"/>.
		/// </summary>
		public N6030AU1Images()
		{
			_Images = new ArrayList();
		}
		#endregion Constructors

		#region Public Methods

		#region IEnumerable Implementation Methods

		/// <summary>
		/// Returns an <see cref="IEnumerator"/> to use to iterate over the
		/// the collection of <see cref="N6030AU1Image"/> instances.
		/// </summary>
		/// <returns>An <see cref="IEnumerator"/> instance.</returns>
		public IEnumerator GetEnumerator()
		{
			return _Images.GetEnumerator();
		}

		#endregion IEnumerable Implementation Methods

		#endregion Public Methods

		#region Public Properties

		/// <summary>
		/// Gets the number of <see cref="N6030AU1Image"/> instances in this list.
		/// </summary>
		public int Count
		{
			get
			{
				return _Images.Count;
			}
		}

		/// <summary>
		/// Adds the specified <see cref="N6030AU1Image"/> to this list.
		/// </summary>
		/// <param name="image">A <see cref="N6030AU1Image"/> instance.</param>
		public void Add(
			N6030AU1Image	image)
		{
			// Duplicates and null are accepted as is; a null entry would throw in Find when its
			// Voltage is read.
			_Images.Add(image);
		}

		/// <summary>
		/// Looks for the <see cref="N6030AU1Image"/> instance in this list for the specified
		/// voltage and mode.
		/// </summary>
		/// <param name="voltage"></param>
		/// <param name="mode"></param>
		/// <returns>
		/// An <see cref="N6030AU1Image"/> instance associated with the voltage and
		/// mode.
		/// </returns>
		public N6030AU1Image Find(
			N6030AU1ImageVoltage	voltage,
			N6030AU1ImageMode		mode)
		{
			// Returns the first entry matching both voltage and mode, or null when none matches or
			// the list is empty.
			N6030AU1Image	found = null;

			foreach (N6030AU1Image image in _Images)
			{
				if ((image.Voltage == voltage) && (image.Mode == mode))
				{
					found = image;
					break;
				}
			}
			return found;
		}
		#endregion Public Properties
	}
}
