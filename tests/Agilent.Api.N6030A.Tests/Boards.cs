using System.Collections;
using Agilent.Api.N6030A;
using Agilent.Api.N6030A.Pci;
using Xunit;

/// <summary>
/// The stand-in boards live as long as the process, so their tests run one at a time.
/// </summary>
[CollectionDefinition("Boards", DisableParallelization = true)]
public class Boards
{
	/// <summary>
	/// Opens a session on a board found by address, as a caller would.
	/// </summary>
	public static N6030ASession Open(string address)
	{
		N6030ASession session = N6030AExplorer.Find(new Address(address)).CreateSession();
		session.Open();
		return session;
	}

	/// <summary>
	/// Reads flash through the driver's own session, past the library.
	/// </summary>
	public static byte[] ReadFlash(string address, uint offset, int count)
	{
		ArrayList resources = new ArrayList();
		new PciQExplorer().Discover(resources);
		foreach (InternalN6030AResource resource in resources)
		{
			if (resource.Address.ToString() != address)
				continue;
			InternalN6030ASession session = resource.CreateSession();
			byte[] bytes = new byte[count];
			session.EndReadFlash(session.BeginReadFlash(offset, (uint) count, bytes, 0, null));
			return bytes;
		}
		return null;
	}
}
