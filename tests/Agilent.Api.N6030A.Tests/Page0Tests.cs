/*
 * Tests the page 0 types directly on an in-memory 264-byte page, with no board involved: the
 * version 1 slot table, the shared CRC object and the utility area's text rules. The types take a
 * writer, a reader and an N6030AFlashPage0Crc, all over the same stream, and the Page helper
 * builds all three.
 */
using System;
using System.IO;
using System.Text;
using Agilent.Api.N6030A;
using Xunit;

public class Page0Tests
{
	private static MemoryStream Page(out BinaryWriter writer, out BinaryReader reader, out N6030AFlashPage0Crc crc)
	{
		// The buffer is fixed at 264 bytes, writable and not expandable, so a write past the end
		// of the page throws instead of growing the stream.
		MemoryStream stream = new MemoryStream(new byte[264], 0, 264, true, false);
		writer = new BinaryWriter(stream);
		reader = new BinaryReader(stream);
		crc = new N6030AFlashPage0Crc(writer, reader);
		return stream;
	}

	[Fact]
	public void Version1LaysOutSlotsMostSignificantByteFirstAndKeepsTheCrc()
	{
		MemoryStream stream = Page(out BinaryWriter writer, out BinaryReader reader, out N6030AFlashPage0Crc crc);
		N6030AFlashPage0TableVersion table = new N6030AFlashPage0TableVersion(1, writer, reader, crc);
		byte[] page = stream.ToArray();

		int[] pages = { 2, 636, 1270, 1904 };
		for (int i = 0; i < 4; i++)
		{
			// Each 12-byte entry starts at byte 2 + 12 * i and holds its page number high byte
			// first, followed by four bytes that are the same in every slot.
			Assert.Equal(new byte[] { (byte) (pages[i] >> 8), (byte) pages[i] }, page[(i * 12 + 2)..(i * 12 + 4)]);
			Assert.Equal(new byte[] { 0x00, 0x02, 0x8C, 0x44 }, page[(i * 12 + 4)..(i * 12 + 8)]);
			Assert.Equal((uint) pages[i] * 264, table[i].Offset);
		}
		Assert.Equal(N6030AU1ImageMode.Failsafe, table[1].Mode);
		Assert.Equal(N6030AU1ImageVoltage.FiveVolts, table[1].Voltage);
		ushort expected = new UsbCrcGenerator().GenerateCrc(page[..262]);
		// The CRC over bytes 0 to 261 is stored in bytes 262 and 263, high byte first.
		Assert.Equal(expected, (ushort) (page[262] << 8 | page[263]));
		Assert.Equal(expected, crc.Value);
	}

	[Fact]
	public void UnknownVersionThrows()
	{
		Page(out BinaryWriter writer, out BinaryReader reader, out N6030AFlashPage0Crc crc);
		Assert.Throws<ArgumentException>(() => new N6030AFlashPage0TableVersion(2, writer, reader, crc));
	}

	[Fact]
	public void UtilityAreaStoresBadCharactersAsQuestionMarksAndReadsBadBytesAsNotSet()
	{
		MemoryStream stream = Page(out BinaryWriter writer, out BinaryReader reader, out N6030AFlashPage0Crc crc);
		N6030AFlashPage0UtilityArea area = new N6030AFlashPage0UtilityArea(writer, reader, crc);

		area.Name = "Bench 1.a#b";
		// The name occupies 12 bytes from offset 97; '#' is stored as '?' and the unused bytes are
		// NUL.
		Assert.Equal("Bench 1.a?b\0", Encoding.ASCII.GetString(stream.ToArray(), 97, 12));
		area.BarCode = "X7";
		Assert.Equal("X7", area.BarCode);

		stream.Position = 50;
		// A '#' written straight into the stored bar code makes it read back as NOT SET.
		stream.WriteByte((byte) '#');
		Assert.Equal("NOT SET", area.BarCode);
	}
}
