/*
 * Tests the board flash through N6030ASession: the page 0 utility area and its CRC, calibration
 * data, the page 1 model number, the U1 image slots and a full flash update from XML. Most tests
 * write through one session, close it, and then check the result in a fresh session or by reading
 * raw flash with Boards.ReadFlash. That second check shows the data reached the board and is not
 * only held in the session object. Page 0 is one 264-byte page, and its CRC covers the first 262
 * bytes.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;
using Agilent.Api.N6030A;
using Xunit;

/// <summary>
/// The class is in the Boards collection with SessionTests, so xUnit runs the two one after
/// another; both change stored state on the same two boards.
/// </summary>
[Collection("Boards")]
public class FlashTests
{
	/// <summary>
	/// Page 0 as it stands in flash, read past the library.
	/// </summary>
	private static N6030AFlashPage0 Page0(string address)
	{
		// Reading 264 bytes from offset 0 takes the whole first page, CRC included. The writer and
		// reader share one stream, so the parse sees exactly the raw page.
		MemoryStream stream = new MemoryStream(Boards.ReadFlash(address, 0, 264));
		return new N6030AFlashPage0(new BinaryWriter(stream), new BinaryReader(stream));
	}

	private static N6030AU1Image Image(N6030AU1ImageVoltage voltage, N6030AU1ImageMode mode, byte seed)
	{
		// Forty bytes count up from seed (seed 7 gives 7, 8, ..., 46), so images written with
		// different seeds can be told apart on read-back.
		byte[] bytes = new byte[40];
		for (int i = 0; i < bytes.Length; i++)
			bytes[i] = (byte) (seed + i);
		// The seed is also the day of May, so it must be 1 to 31 or the DateTime constructor
		// throws.
		return new N6030AU1Image(new DateTime(2024, 5, seed, 8, 30, 0), voltage, mode, bytes);
	}

	[Fact]
	public void UtilityAreaPersistsAndKeepsThePage0Crc()
	{
		N6030ASession session = Boards.Open("PCI0::1");
		session.Flash.UtilityArea.Name = "Rack 4";
		session.Flash.UtilityArea.BarCode = "MY12345";
		session.Flash.UtilityArea.LastTestStatus = N6030AMTAStatus.Fail;
		session.Close();

		session = Boards.Open("PCI0::1");
		Assert.Equal("Rack 4", session.Flash.UtilityArea.Name);
		Assert.Equal("MY12345", session.Flash.UtilityArea.BarCode);
		Assert.Equal(N6030AMTAStatus.Fail, session.Flash.UtilityArea.LastTestStatus);
		// The stored CRC must equal a fresh CRC over the first 262 raw bytes, which shows that
		// changing the utility area also rewrote the CRC.
		Assert.Equal(new UsbCrcGenerator().GenerateCrc(Boards.ReadFlash("PCI0::1", 0, 262)), session.Flash.Crc);
		session.Close();
	}

	[Fact]
	public void CalDataWrittenReadsBackInANewSession()
	{
		N6030ASession session = Boards.Open("PCI0::2");
		N6030AFlashCalData calData = session.Flash.CalData;
		// The test expects BeginWrite to throw here, before Offset and Data are assigned. It then
		// probes both sides of the offset range: 670031 and 941425 are rejected, and 670032 is the
		// lowest value accepted.
		Assert.Throws<InvalidOperationException>(() => calData.BeginWrite());
		Assert.Throws<InvalidOperationException>(() => calData.Offset = 670031);
		Assert.Throws<InvalidOperationException>(() => calData.Offset = 941425);
		calData.Offset = 670032;
		calData.Data = new byte[] { 10, 20, 30, 40, 50 };
		calData.EndWrite(calData.BeginWrite());
		Assert.Equal(5u, calData.Length);
		session.Close();

		session = Boards.Open("PCI0::2");
		calData = session.Flash.CalData;
		// The offset is kept on the board, so a new session reads it back along with the data.
		Assert.Equal(670032u, calData.Offset);
		Assert.Equal(new byte[] { 10, 20, 30, 40, 50 }, calData.EndRead(calData.BeginRead()));
		session.Close();
	}

	[Fact]
	public void ModelNumberFollowsRevisionAndPage1()
	{
		N6030ASession session = Boards.Open("PCI0::1");
		Assert.Equal("N8241A", session.Flash.Page1.ModelNumber);
		session.Close();

		session = Boards.Open("PCI0::2");
		N6030AFlashPage1 page1 = session.Flash.Page1;
		Assert.Equal("N8242A", page1.ModelNumber);
		byte[] page = new byte[264];
		// A page with only byte 1 set to 0x0F turns board 2's model number into N8241A, and an
		// all-zero page gives none at all. The model number therefore depends on page 1's content
		// as well as on the board.
		page[1] = 0x0F;
		page1.Data = page;
		Assert.Equal("N8241A", page1.ModelNumber);
		page1.Data = new byte[264];
		Assert.Throws<InvalidOperationException>(() => page1.ModelNumber);
		session.Close();
	}

	[Fact]
	public void U1ImageLandsAtItsSlotAndIsRecorded()
	{
		N6030ASession session = Boards.Open("PCI0::2");
		N6030AFlashU1Images images = session.Flash.U1Images;
		Assert.Equal(4, images.Count);
		// Slot 2 is placed at page 1270, which is byte offset 335280.
		images[2].Offset = 1270 * 264;
		N6030AU1Image image = Image(N6030AU1ImageVoltage.ThreeVolts, N6030AU1ImageMode.Production, 7);
		// Progress reads 0.0 before the write and 1.0 once EndWriteImage has returned.
		Assert.Equal(0.0, images[2].GetWriteImageProgress(null));
		images[2].EndWriteImage(images[2].BeginWriteImage(image));
		Assert.Equal(1.0, images[2].GetWriteImageProgress(null));
		session.Close();

		// After the session closes, raw flash at the slot holds the image bytes, and page 0 table
		// entry 2 records the image's length, CRC and creation time.
		Assert.Equal(image.Bytes, Boards.ReadFlash("PCI0::2", 1270 * 264, image.Length));
		N6030AFlashPage0TableEntry entry = Page0("PCI0::2").TableEntries[2];
		Assert.Equal((uint) image.Length, entry.Length);
		Assert.Equal(image.Crc, entry.Crc);
		Assert.Equal(image.CreationTime, entry.CreationTime);
	}

	[Fact]
	public void UpdateFlashLaysOutVersion1AndWritesEachImage()
	{
		N6030AU1Image[] images = {
			Image(N6030AU1ImageVoltage.ThreeVolts, N6030AU1ImageMode.Failsafe, 1),
			Image(N6030AU1ImageVoltage.FiveVolts, N6030AU1ImageMode.Failsafe, 2),
			Image(N6030AU1ImageVoltage.ThreeVolts, N6030AU1ImageMode.Production, 3),
			Image(N6030AU1ImageVoltage.FiveVolts, N6030AU1ImageMode.Production, 4) };
		// The update file has one N6030AFlashUpdate root holding each image's own XML. The images
		// are ordered failsafe 3 V, failsafe 5 V, production 3 V, production 5 V, which matches
		// slots 0 to 3.
		string file = Path.GetTempFileName();
		XmlTextWriter writer = new XmlTextWriter(file, null);
		writer.WriteStartElement("N6030AFlashUpdate");
		foreach (N6030AU1Image image in images)
			image.ToXml(writer);
		writer.WriteEndElement();
		writer.Close();

		N6030ASession session = Boards.Open("PCI0::1");
		session.UpdateFlash(file, 1);
		// Layout version 1 puts the slots 634 pages apart, so slot 3 starts at byte 1904 * 264 =
		// 502656.
		int[] pages = { 2, 636, 1270, 1904 };
		for (int i = 0; i < 4; i++)
		{
			N6030AFlashU1Image slot = session.Flash.U1Images[i];
			Assert.Equal((uint) pages[i] * 264, slot.Offset);
			Assert.Equal(images[i].Voltage, slot.Voltage);
			Assert.Equal(images[i].Mode, slot.Mode);
			Assert.Equal(images[i].Bytes, Boards.ReadFlash("PCI0::1", slot.Offset, images[i].Length));
		}

		IAsyncResult ar = session.BeginUpdateFlash(file, 1, null);
		// The 30-second wait makes a hung update fail the test instead of stalling the run.
		Assert.True(ar.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)));
		session.EndUpdateFlash(ar);
		// After completion, the description names the last image step and progress reads 0.0.
		session.GetUpdateFlashProgress(ar, out string description, out double progress);
		Assert.Equal("Updating 5 volt production image", description);
		Assert.Equal(0.0, progress);

		// A truncated document makes the background update fail, and the XmlException comes out of
		// EndUpdateFlash, not BeginUpdateFlash.
		File.WriteAllText(file, "<N6030AFlashUpdate><U1Image>");
		ar = session.BeginUpdateFlash(file, 1, null);
		Assert.True(ar.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)));
		Assert.Throws<XmlException>(() => session.EndUpdateFlash(ar));
		Assert.Throws<FileNotFoundException>(() => session.UpdateFlash(file + ".missing", 1));
		// Only layout version 1 is accepted.
		Assert.Throws<ArgumentException>(() => session.UpdateFlash(file, 2));
		session.Close();
	}
}
