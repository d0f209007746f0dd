namespace Agilent.Api.N6030A
{
	/// <summary>
	/// The address of an instrument, as its driver gives it.
	/// </summary>
	public class Address
	{
		private string _Address;

		/// <summary>
		/// Constructs an address from the string a driver gives for it.
		/// </summary>
		public Address(string address)
		{
			_Address = address;
		}

		/// <summary>
		/// Gives back the string the address was made from.
		/// </summary>
		public override string ToString()
		{
			return _Address;
		}

		/// <summary>
		/// Two addresses are equal when their strings are.
		/// </summary>
		public override bool Equals(object obj)
		{
			Address other = obj as Address;
			return other != null && other._Address == _Address;
		}

		/// <summary>
		/// Hashes the address string, so equal addresses hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return _Address == null ? 0 : _Address.GetHashCode();
		}
	}
}
