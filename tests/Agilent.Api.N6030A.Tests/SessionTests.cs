/*
 * Tests N6030ASession against the two boards: discovery and lookup, the rules for opening and
 * closing, controls that persist, and the U2 register, stream and interrupt calls. U2 does not
 * answer until it is configured, so the U2 tests open board 2 through OpenConfigured. The Short
 * timeout is used wherever a call is expected to report quickly whether data or an interrupt
 * arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.Api.N6030A;
using Agilent.Api.N6030A.Runtime;
using Xunit;

/// <summary>
/// The class is in the Boards collection, so it never runs alongside FlashTests on the same boards.
/// </summary>
[Collection("Boards")]
public class SessionTests
{
	/// <summary>
	/// This is a 100 ms bound for calls whose bool result tells whether data or an interrupt
	/// arrived in time.
	/// </summary>
	private static readonly TimeSpan Short = TimeSpan.FromMilliseconds(100);

	/// <summary>
	/// Board 2 is configured by every U2 test; board 1 only by ConfigureU2's.
	/// </summary>
	private static N6030ASession OpenConfigured()
	{
		N6030ASession session = Boards.Open("PCI0::2");
		session.ConfigureU2(new MemoryStream(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xAA, 0x99, 0x55, 0x66 }), 8);
		return session;
	}

	[Fact]
	public void DiscoverAndFindBoards()
	{
		List<string> addresses = new List<string>();
		foreach (N6030AResource resource in N6030AExplorer.Discover())
			addresses.Add(resource.Address.ToString());
		// Discover returns the boards in address order.
		Assert.Equal(new[] { "PCI0::1", "PCI0::2" }, addresses);

		Assert.Equal(new Address("PCI0::2"), N6030AExplorer.Find(new Address("PCI0::2")).Address);
		Assert.Null(N6030AExplorer.Find(new Address("PCI0::9")));

		N6030ASession session = Boards.Open("PCI0::2");
		session.Flash.UtilityArea.Name = "Finder";
		session.Close();
		// Find with a string matches the utility area Name set just before, not an address, and an
		// empty string throws ArgumentException.
		Assert.Equal(new Address("PCI0::2"), N6030AExplorer.Find("Finder").Address);
		Assert.Throws<ArgumentException>(() => N6030AExplorer.Find(""));
	}

	[Fact]
	public void MembersNeedAnOpenSession()
	{
		// CreateSession returns a closed session. Members throw InvalidOperationException until
		// Open and again after Close, and a second Open also throws.
		N6030ASession session = N6030AExplorer.Find(new Address("PCI0::1")).CreateSession();
		Assert.Throws<InvalidOperationException>(() => session.AmbientTemperature);
		session.Open();
		Assert.True(session.IsOpen);
		Assert.Throws<InvalidOperationException>(() => session.Open());
		Assert.Equal(31.5, session.AmbientTemperature);
		session.Close();
		Assert.False(session.IsOpen);
		Assert.Throws<InvalidOperationException>(() => session.Flash);
	}

	[Fact]
	public void ControlsKeepWhatWasSet()
	{
		N6030ASession session = Boards.Open("PCI0::1");
		session.ExtRefEnabled = true;
		session.Vref(3, 1234.0);
		session.Vref(4, 99.0);
		session.TriggerRouting(2, true);
		session.U2Timeout = 5000;
		session.Close();

		session = Boards.Open("PCI0::1");
		Assert.True(session.ExtRefEnabled);
		Assert.Equal(1234.0, session.Vref(3));
		Assert.True(session.TriggerRouting(2));
		Assert.False(session.TriggerRouting(1));
		Assert.Equal(5000, session.U2Timeout);
		session.Close();
	}

	[Fact]
	public void ConfigureU2FromBitFileWakesTheRegisters()
	{
		string bit = Path.GetTempFileName();
		File.WriteAllBytes(bit, new byte[] { 0x00, 0x09, 0xFF, 0xFF, 0xFF, 0xFF, 0xAA, 0x99, 0x55, 0x66, 0x30, 0x00 });
		N6030ASession session = Boards.Open("PCI0::1");

		// Before configuration, U2 gives no response, which is reported as
		// N6030AError.NoTargetResponse. ConfigureU2 with the bit file makes register writes and
		// reads work.
		N6030AException error = Assert.Throws<N6030AException>(() => session.ReadU2Register(1));
		Assert.Equal(N6030AError.NoTargetResponse, error.ErrorCode);
		session.ConfigureU2(bit);
		session.WriteU2Register(1, 7);
		Assert.Equal(7u, session.ReadU2Register(1));
		session.Close();
	}

	[Fact]
	public void U2RegistersReadBackWhatWasWritten()
	{
		N6030ASession session = OpenConfigured();
		session.WriteU2Register(0x10, 0xCAFEF00D);
		// The timed overload returns true and fills value when the read completes in time.
		Assert.True(session.ReadU2Register(0x10, out uint value, Short));
		Assert.Equal(0xCAFEF00D, value);
		IAsyncResult ar = session.BeginWriteU2Register(0x11, 5, null);
		session.EndWriteU2Register(ar);
		Assert.Equal(5u, session.EndReadU2Register(session.BeginReadU2Register(0x11, null)));
		// Register 0 is out of range for U2 access.
		Assert.Throws<ArgumentOutOfRangeException>(() => session.ReadU2Register(0));
		session.Close();
	}

	[Fact]
	public void StreamsComeBackFromU2()
	{
		N6030ASession session = OpenConfigured();
		// With nothing queued, a timed read of two words returns false.
		Assert.False(session.StreamFromU2(new uint[2], Short));

		// Words sent to U2 come back in the same order, 0xFFFFFFFF included.
		session.StreamToU2(new uint[] { 1, 2, 3, 0xFFFFFFFF });
		uint[] values = new uint[4];
		session.StreamFromU2(values);
		Assert.Equal(new uint[] { 1, 2, 3, 0xFFFFFFFF }, values);

		byte[] bytes = new byte[12];
		// Eight bytes from source index 1 (values 1 to 8) land from destination index 2, so bytes
		// 0, 1, 10 and 11 stay zero.
		Assert.True(session.StreamToU2(new byte[] { 9, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 1, 8, Short));
		Assert.True(session.StreamFromU2(bytes, 2, 8, Short));
		Assert.Equal(new byte[] { 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 0, 0 }, bytes);
		session.Close();
	}

	[Fact]
	public void RegisterWriteRaisesTheU2Interrupt()
	{
		N6030ASession session = OpenConfigured();
		session.WriteU2Register(2, 1);
		// Writing register 2 raises one interrupt. The first wait takes it, and the second wait
		// times out.
		Assert.True(session.WaitForU2Interrupt(Short));
		Assert.False(session.WaitForU2Interrupt(Short));

		// The wait begins before the write, so it is already pending when the interrupt is raised,
		// and EndWaitForU2Interrupt returns.
		IAsyncResult ar = session.BeginWaitForU2Interrupt(null);
		session.WriteU2Register(2, 2);
		session.EndWaitForU2Interrupt(ar);
		session.Close();
	}
}
