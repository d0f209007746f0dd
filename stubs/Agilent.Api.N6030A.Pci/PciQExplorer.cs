// Stand-in for the PCI driver and its boards: finds the simulated boards.
using System.Collections;

namespace Agilent.Api.N6030A.Pci
{
	/// <summary>
	/// Discovers the simulated boards.
	/// </summary>
	public class PciQExplorer : InternalN6030AExplorer
	{
		/// <summary>
		/// Adds one resource for each simulated board.
		/// </summary>
		public void Discover(ArrayList resourceList)
		{
			foreach (PciQBoard board in PciQBoard.Boards)
				resourceList.Add(new PciQResource(board));
		}
	}
}
