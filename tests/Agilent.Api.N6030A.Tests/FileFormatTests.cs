/*
 * Checks three file formats. A .bit file becomes a U2 image. A U1 image read from a .bin file
 * survives an XML round trip and can be looked up by voltage and mode. ADC scaling data loads from
 * XML, and a missing or broken file gives null.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Agilent.Api.N6030A;
using Xunit;

public class FileFormatTests
{
	[Fact]
	public void BitFileDropsTheHeaderPadsToEightAndReversesBits()
	{
		byte[] bits = { 0x00, 0x09, 0x41, 0xFF, 0xFF, 0xFF, 0xFF, 0xAA, 0x99, 0x55, 0x66, 0x01, 0x0F };
		byte[] image = N6030ABitFileToU2ImageConverter.Convert(new MemoryStream(bits), bits.Length);

		// Traced: the first three header bytes are dropped, leaving ten bytes. Each byte is
		// bit-reversed: 0xAA gives 0x55, 0x01 gives 0x80 and 0x0F gives 0xF0. The ten bytes are
		// then zero-padded to sixteen, the next multiple of eight.
		Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0x55, 0x99, 0xAA, 0x66, 0x80, 0xF0, 0, 0, 0, 0, 0, 0 }, image);
	}

	[Fact]
	public void BitFileWithoutSyncWordThrows()
	{
		// Unlike the array above, this one has three 0xFF bytes before 0xAA 0x99 0x55 0x66 instead
		// of four. The converter rejects it with ArgumentException.
		byte[] bits = { 0x00, 0x09, 0x41, 0xFF, 0xFF, 0xFF, 0xAA, 0x99, 0x55, 0x66 };
		Assert.Throws<ArgumentException>(() => N6030ABitFileToU2ImageConverter.Convert(new MemoryStream(bits), bits.Length));
	}

	[Fact]
	public void U1ImageFromBinFileRoundTripsThroughXmlAndIsFoundByVoltageAndMode()
	{
		string bin = Path.GetTempFileName();
		File.WriteAllBytes(bin, new byte[] { 1, 2, 3, 4, 5 });
		N6030AU1Image image = new N6030AU1Image(N6030AU1ImageVoltage.FiveVolts, N6030AU1ImageMode.Failsafe, bin);

		StringWriter text = new StringWriter();
		XmlTextWriter writer = new XmlTextWriter(text);
		writer.Formatting = Formatting.Indented;
		image.ToXml(writer);
		writer.Close();
		N6030AU1Image read = new N6030AU1Image();
		read.FromXml(new XmlTextReader(new StringReader(text.ToString())));

		Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, read.Bytes);
		Assert.Equal(image.Crc, read.Crc);
		Assert.Equal(new UsbCrcGenerator().GenerateCrc(read.Bytes), read.Crc);
		// Times are compared as strings, so only the parts ToString shows must agree.
		Assert.Equal(image.CreationTime.ToString(), read.CreationTime.ToString());

		text = new StringWriter();
		writer = new XmlTextWriter(text);
		new N6030AU1Image().ToXml(writer);
		writer.Close();
		N6030AU1Image empty = new N6030AU1Image(N6030AU1ImageVoltage.FiveVolts, N6030AU1ImageMode.Failsafe, bin);
		// FromXml overwrites this five-byte FiveVolts image with the default image's fields,
		// leaving Length 0 and Voltage ThreeVolts.
		empty.FromXml(new XmlTextReader(new StringReader(text.ToString())));
		Assert.Equal(0, empty.Length);
		Assert.Equal(N6030AU1ImageVoltage.ThreeVolts, empty.Voltage);

		N6030AU1Images images = new N6030AU1Images();
		images.Add(new N6030AU1Image());
		images.Add(read);
		// Find skips the default image placed first and returns the matching instance itself. It
		// gives null when no image has both the voltage and the mode.
		Assert.Same(read, images.Find(N6030AU1ImageVoltage.FiveVolts, N6030AU1ImageMode.Failsafe));
		Assert.Null(images.Find(N6030AU1ImageVoltage.FiveVolts, N6030AU1ImageMode.Production));
	}

	[Fact]
	public void AdcScalingDataLoadsFromBesideTheProgramAndGivesNullOtherwise()
	{
		File.WriteAllText(AppContext.BaseDirectory + "scaling.xml",
			"<AdcScalingData><NumberOfAdcs>2</NumberOfAdcs><ScalingData><AdcScale><NumberOfBits>12</NumberOfBits>" +
			"<Gain><double>0.5</double><double>2</double></Gain></AdcScale></ScalingData></AdcScalingData>", Encoding.UTF8);
		File.WriteAllText(AppContext.BaseDirectory + "malformed.xml", "<AdcScalingData><NumberOfAdcs>", Encoding.UTF8);

		// Load gets a bare file name; it finds these files because they were written to
		// AppContext.BaseDirectory.
		AdcScalingData data = AdcScalingData.Load("scaling.xml");
		Assert.Equal(2, data.NumberOfAdcs);
		Assert.Equal(12u, data.ScalingData[0].NumberOfBits);
		Assert.Equal(new double[] { 0.5, 2 }, data.ScalingData[0].Gain);
		Assert.Null(AdcScalingData.Load("missing.xml"));
		// A file cut off mid-element gives null rather than an exception.
		Assert.Null(AdcScalingData.Load("malformed.xml"));
	}
}
