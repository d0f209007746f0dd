/*
 * Lists every board discovery finds, then opens a session on the board at PCI0::2 to print its
 * model number, ambient temperature and stored name before storing the first argument as the new
 * name. It closes that session and finds the board again by that name. Given a second argument, it
 * reopens the same session, configures U2 from that .bit file, then round-trips a register value
 * and four streamed words.
 */
using System;
using Agilent.Api.N6030A;

namespace Example
{
	/// <summary>
	/// Finds a board, names it, finds it again by that name and, given a .bit file, drives U2.
	/// Usage: example NAME [design.bit]
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			foreach (N6030AResource resource in N6030AExplorer.Discover())
				Console.WriteLine("Found " + resource.Address);

			N6030ASession session = N6030AExplorer.Find(new Address("PCI0::2")).CreateSession();
			session.Open();
			try
			{
				Console.WriteLine("Model: " + session.Flash.Page1.ModelNumber);
				Console.WriteLine("Ambient temperature: " + session.AmbientTemperature);
				Console.WriteLine("Stored name: " + session.Flash.UtilityArea.Name);
				session.Flash.UtilityArea.Name = args[0];
			}
			finally
			{
				session.Close();
			}
			// Runs after Close, and searches for the name the session stored.
			Console.WriteLine("Found by name " + args[0] + ": " + N6030AExplorer.Find(args[0]).Address);

			if (args.Length > 1)
			{
				// The session closed above is opened again rather than replaced by a new one.
				session.Open();
				try
				{
					session.ConfigureU2(args[1]);
					session.WriteU2Register(4, 0x12345678);
					Console.WriteLine("U2 register 4: 0x" + session.ReadU2Register(4).ToString("X8"));
					uint[] values = { 1, 2, 3, 4 };
					uint[] back = new uint[values.Length];
					// Streams out before streaming in; back is as long as values, so the read asks
					// for as many words as were sent.
					session.StreamToU2(values);
					session.StreamFromU2(back);
					Console.WriteLine("Streamed back: " + string.Join(" ", back));
				}
				finally
				{
					session.Close();
				}
			}
		}
	}
}
