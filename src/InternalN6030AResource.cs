using System.Collections;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Provides additional resource functionality
	/// not exposed by the driver.
	/// </summary>
	public interface InternalN6030AResource
	{
		#region Properties

		/// <summary>
		/// Gets the <see cref="Address"/> for this resource.
		/// </summary>
		Address Address { get; }

		/// <summary>
		/// Gets the description for this resource.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Gets a hash table of resource based properties.
		/// </summary>
		Hashtable Properties { get; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Creates an instance of <see cref="InternalN6030ASession"/>.
		/// Internal use only.
		/// </summary>
		/// <returns>
		/// An instance of a class which implements the <see cref="InternalN6030ASession"/> interface.
		/// </returns>
		InternalN6030ASession CreateSession();

		#endregion Methods
	}
}
