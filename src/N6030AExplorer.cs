using System;
using System.Reflection;
using System.Collections;
using Agilent.Api.N6030A.Runtime;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// N6030AExplorer is used to locate N6030A instruments.
	/// @since 1.0.0.0
	/// @include N6030ADoc.xml path='doc/ExplorerCode/*'
	/// </summary>
	public class N6030AExplorer
	{
		/// <summary>
		/// Loads each known driver assembly by strong name and creates its explorer. Drivers that
		/// fail at any step are skipped, so the result may be empty but never holds nulls.
		/// </summary>
		private static InternalN6030AExplorer[] CreateExplorers()
		{
			int pos = 0;
			InternalN6030AExplorer[] explorers = new InternalN6030AExplorer[2];

			string[] drivers = { "Agilent.Api.N6030A.Pci",
                                   "Agilent.Api.N6030A.Remote"};
			string[] keys = { "447ef85b2d4b3ecc", 
                                  "a6efac906f635a95"};
			string[] explorerClasses = {
                                          "Agilent.Api.N6030A.Pci.PciQExplorer",
                                          "Agilent.Api.N6030A.Remote.RemoteQExplorer"};
			// Drivers are requested at exactly this assembly's version, so they load only if
			// installed at a matching version.
			string myVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

			for (int i = 0; i < 2; i++)
			{
				try
				{
					// Load the driver by name
					string driverName = drivers[i] + ", Version=" + myVersion +
										", Culture=neutral, PublicKeyToken=" + keys[i];
					// A failure anywhere up to the cast skips the increment below, so pos counts
					// only explorers that were stored.
					Assembly driver = Assembly.Load(driverName);

					// Instantiate the explorer
					object expl = driver.CreateInstance(explorerClasses[i]);
					// A driver without the explorer class is left out too.
					if (expl == null)
						continue;

					// Save to the list of supported explorers.
					explorers[pos] = (InternalN6030AExplorer)expl;

					pos++;
				}
				catch (Exception x)
				{
					// The exception is discarded, and a driver that cannot load is simply left out
					// of discovery.
					x.ToString();
				}
			}

			// Shrinks the array to the loaded count so callers never meet an empty slot.
			if (pos < explorers.Length)
			{
				InternalN6030AExplorer[] chopped = new InternalN6030AExplorer[pos];
				Array.Copy(explorers, 0, chopped, 0, chopped.Length);
				return chopped;
			}
			return explorers;
		}

		/// <summary>
		/// Discovers the N6030A instruments using all N6030A drivers currently
        /// installed on the host machine.   See @ref Add_Driver_Support for
        /// more information.
		/// </summary>
		/// <returns>A list of instruments found during discovery.  Instantiate the
		/// instrument using the Agilent.Api.N6030A.N6030AAdvanced.  See above
		/// for a usage example.</returns>
		public static N6030AResourceList Discover()
		{
			// Every explorer appends to this shared list. With no drivers loaded, the result is an
			// empty list.
			ArrayList list = new ArrayList();

			InternalN6030AExplorer[] explorers = CreateExplorers();
			foreach (InternalN6030AExplorer explorer in explorers)
				explorer.Discover(list);

			N6030AResourceList answer = new N6030AResourceList();
			foreach (InternalN6030AResource resource in list)
				answer.Add(new N6030AResource(resource));
			return answer;
		}

		/// <summary>
		/// Find an instance of an N6030A instrument by its address.
		/// </summary>
        /// @since 1.0.0.0
		/// <returns>
		/// An instance of N6030AResource describing the instrument that was found.
		/// Returns null of the instrument was not found.
		/// </returns>
		public static N6030AResource Find(Address address)
		{
			if (address == null)
				throw new ArgumentNullException("address");

			N6030AResource answer = null;
			// Runs a full discovery on every call and returns the first resource whose address is
			// equal, or null.
			N6030AResourceList resources = Discover();
			foreach (N6030AResource resource in resources)
			{
				if (resource.Address.Equals(address))
				{
					answer = resource;
					break;
				}
			}

			return answer;
		}

		/// <summary>
		/// Find an instance of an N6030A instrument by its name.
		/// </summary>
        /// @since 1.0.0.0
		/// <returns>
		/// An instance of N6030AResource describing the instrument that was found.
		/// Returns null of the instrument was not found.
		/// </returns>
		public static N6030AResource Find(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			if (name.Length == 0)
				throw new ArgumentException("Empty string", "name");

			N6030AResource answer = null;
			N6030AResourceList resources = Discover();
			// Opens a session on each resource in turn until a stored name matches exactly, using
			// an ordinal, case-sensitive comparison.
			foreach (N6030AResource resource in resources)
			{
                // Query the instrument's name
                N6030ASession session;
                // Any failure creating, opening or reading a resource is ignored, and the search
                // moves on.
                try
                {
                    session = resource.CreateSession();
                    session.Open();
                    try
                    {
                        if (session.Flash.UtilityArea.Name == name)
                            answer = resource;
                    }
                    finally
                    {
                        // Closed whether or not reading the name succeeded.
                        session.Close();
                    }
                    if (answer != null)
                        break;
                }
                catch
                {
                }
			}

			return answer;
		}
	}
}
