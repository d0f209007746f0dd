using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// Summary description for AdcScalingData.
	/// </summary>
	public class AdcScalingData
	{
		public int NumberOfAdcs;
		public AdcScale[] ScalingData;

		public static AdcScalingData Load(string XmlFilename)
		{
            // Instead of using the current part for our ADC scales, the 
            // 'N6030userData..xml' file is expected to be inside the BIN 
            // directory; we look there.
            string Filename = AppDomain.CurrentDomain.BaseDirectory + XmlFilename;
            
            // A missing file gives null rather than an exception, so callers must handle null.
            if (!File.Exists(Filename))
				return null;

			AdcScalingData XmlData;
			StreamReader CalFile = null;
			try
			{
				// Open the file.
				CalFile = new StreamReader(Filename,Encoding.UTF8);

				// Open an XmlTextReader on the file
				XmlTextReader CalReader = new XmlTextReader(CalFile);
				// Without a resolver, DTDs and external entities in the file are not fetched.
				CalReader.XmlResolver = null;

				// Create a serializer for this bastard.
				XmlSerializer Serializer = new XmlSerializer(typeof(AdcScalingData));

				// Use the deserialize method to convert the XML into an instance
				// of our main class.
				XmlData = (AdcScalingData)Serializer.Deserialize(CalReader);

				// Close the XML reader...
				CalReader.Close();
			}
			catch
			{
				// Any read or parse failure also gives null.
				XmlData = null;
			}
			finally
			{
				// The file is closed whether or not it could be read.
				if (CalFile != null)
					CalFile.Close();
			}

			return XmlData;
		}
	}
}
