namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Wraps an <see cref="InternalN6030AResource"/> found by a driver during discovery.
	/// </summary>
	public class N6030AResource
	{
		/// <summary>
		/// All members delegate to this instance.
		/// </summary>
		private InternalN6030AResource	_InternalN6030AResource;

		/// <summary>
		/// Constructs an instance of the <see cref="N6030AResource"/> from the
		/// underlying <see cref="InternalN6030AResource"/> instance.
		/// </summary>
		public N6030AResource(
			InternalN6030AResource	internalN6030AResource)
		{
			_InternalN6030AResource = internalN6030AResource;
		}

		/// <summary>
		/// Gets the <see cref="Address"/> of this resource.
		/// </summary>
		public Address Address
		{
			get
			{
				return _InternalN6030AResource.Address;
			}
		}

		/// <summary>
		/// Creates a new, closed <see cref="N6030ASession"/> on this resource.
		/// </summary>
		public N6030ASession CreateSession()
		{
			return new N6030ASession(_InternalN6030AResource.CreateSession());
		}
	}
}
