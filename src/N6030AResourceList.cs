using System.Collections;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Provides an enumerator for a list of <see cref="N6030AResource"/> objects.
	/// </summary>
	public class N6030AResourceList : IEnumerable
	{
		/// <summary>
		/// Holds N6030AResource instances in discovery order.
		/// </summary>
		private ArrayList	_Resources;

		/// <summary>
		/// Constructs this instance of <see cref="N6030AResourceList"/>.
		/// </summary>
		public N6030AResourceList()
		{
			_Resources = new ArrayList();
		}

		/// <summary>
		/// Returns an <see cref="IEnumerator"/> to use to iterate over the
		/// the collection of <see cref="N6030AResource"/> instances.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _Resources.GetEnumerator();
		}

		/// <summary>
		/// Adds the specified <see cref="N6030AResource"/> to this list.
		/// </summary>
		public void Add(
			N6030AResource	resource)
		{
			_Resources.Add(resource);
		}
	}
}
