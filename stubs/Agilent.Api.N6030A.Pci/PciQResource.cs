// Stand-in for the PCI driver and its boards: one simulated board as a resource.
using System.Collections;

namespace Agilent.Api.N6030A.Pci
{
	/// <summary>
	/// A simulated board found by <see cref="PciQExplorer"/>.
	/// </summary>
	public class PciQResource : InternalN6030AResource
	{
		private PciQBoard _Board;

		internal PciQResource(PciQBoard board)
		{
			_Board = board;
		}

		public Address Address
		{
			get { return _Board.Address; }
		}

		public string Description
		{
			get { return "Simulated N6030A board at " + _Board.Address; }
		}

		public Hashtable Properties
		{
			get
			{
				Hashtable properties = new Hashtable();
				properties["U1Revision"] = _Board.U1Revision;
				return properties;
			}
		}

		public InternalN6030ASession CreateSession()
		{
			return new PciQSession(_Board);
		}
	}
}
