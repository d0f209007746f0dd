using System.Collections;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Provides additional functionality
	/// not exposed by the driver.
	/// </summary>
	public interface InternalN6030AExplorer
	{
		#region Methods

		/// <summary>
		/// Used internally.
		/// </summary>
		/// <param name="resourceList"></param>
		void Discover(
			ArrayList resourceList);

		#endregion Methods
	}
}
