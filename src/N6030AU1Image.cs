/*
 * Holds an image's bytes together with a voltage, a mode, a creation time and a CRC computed from
 * the bytes by UsbCrcGenerator. Every constructor, and FromXml, ends in Create(DateTime,...),
 * which is the one place fields are set and the CRC is computed. ToXml writes the fields as XML
 * elements, and FromXml reads them back in the same order. On reading, the stored Crc element is
 * skipped and the CRC is recomputed from the decoded bytes.
 */
using System;
using System.Xml;

namespace Agilent.Api.N6030A
{
    public class N6030AU1Image
    {
        N6030AU1ImageVoltage _Voltage;
        N6030AU1ImageMode    _Mode;
        byte[]               _Bytes;
        /// <summary>
        /// Zero whenever _Bytes is null; otherwise the CRC of _Bytes as computed in Create.
        /// </summary>
        ushort               _Crc;
        DateTime             _CreationTime;

        /// <summary>
        /// Produces an empty image stamped with the current local time, ThreeVolts and Production.
        /// </summary>
        public N6030AU1Image ()
        {
            Create(DateTime.Now,N6030AU1ImageVoltage.ThreeVolts,N6030AU1ImageMode.Production,null);
        }

        public N6030AU1Image ( N6030AU1ImageVoltage voltage, N6030AU1ImageMode mode, string binFile )
        {
            Create(voltage,mode,binFile);
        }

        public N6030AU1Image ( DateTime creationTime, N6030AU1ImageVoltage voltage, N6030AU1ImageMode mode, byte[] bytes )
        {
            Create(creationTime,voltage,mode,bytes);
        }

        /// <summary>
        /// Uses the file's last write time as the creation time and loads the whole file into
        /// memory before building the image.
        /// </summary>
        public void Create ( N6030AU1ImageVoltage voltage, N6030AU1ImageMode mode, string binFile )
        {
            DateTime lastWriteTime = System.IO.File.GetLastWriteTime(binFile);
            System.IO.FileStream stream = System.IO.File.OpenRead(binFile);
            byte[] bytes = new Byte[stream.Length];
            // Reads until the whole array is filled or the file ends.
            stream.ReadAtLeast(bytes,bytes.Length,false);
            stream.Close();
            Create(lastWriteTime,voltage,mode,bytes);
        }

        /// <summary>
        /// A null array makes the image empty with CRC 0. Otherwise the array is stored by
        /// reference and its CRC is computed once here.
        /// </summary>
        public void Create ( DateTime creationTime, N6030AU1ImageVoltage voltage, N6030AU1ImageMode mode, byte[] bytes )
        {
            _CreationTime = creationTime;
            _Voltage = voltage;
            _Mode = mode;
            if ( bytes == null )
            {
                _Bytes = null;
                _Crc = 0;
            }
            else
            {
                _Bytes = bytes;
                _Crc = new UsbCrcGenerator().GenerateCrc(_Bytes);
            }
        }

        public N6030AU1ImageVoltage Voltage
        {
            get { return _Voltage; }
        }

        public N6030AU1ImageMode Mode
        {
            get { return _Mode; }
        }

        public bool IsEmpty
        {
            get { return _Bytes == null; }
        }

        public int Length
        {
            // Reports 0 for an empty image rather than failing on the null array.
            get { return _Bytes == null ? 0 : _Bytes.Length; }
        }

        public byte[] Bytes
        {
            get { return _Bytes; }
        }
        
        public ushort Crc
        {
            get { return _Crc; }
        }

        public DateTime CreationTime
        {
            get { return _CreationTime; }
        }

        public void ToXml ( System.Xml.XmlTextWriter writer )
        {
            writer.WriteStartElement("U1Image");

            // ToString and the DateTime.Parse in FromXml both use the current culture's date
            // format.
            writer.WriteElementString("CreationTime",_CreationTime.ToString());
            // The CRC is written as lowercase hex without padding, so 0x0A3F is written as "a3f".
            writer.WriteElementString("Crc",String.Format("{0:x}",Crc));

            writer.WriteStartElement("Voltage");
            // Each enum is written as its integer in Value and its name in FriendlyValue. FromXml
            // uses only Value.
            writer.WriteElementString("Value",((int)Voltage).ToString());
            writer.WriteElementString("FriendlyValue",Voltage.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("Mode");
            writer.WriteElementString("Value",((int)Mode).ToString());
            writer.WriteElementString("FriendlyValue",Mode.ToString());
            writer.WriteEndElement();

            writer.WriteElementString("Length",Length.ToString());
            writer.WriteStartElement("Bytes");
            // For an empty image this writes zero bytes from an empty array, as the base64 writer
            // takes no null one. When loaded again it becomes an empty array rather than null, so
            // IsEmpty turns false.
            writer.WriteBase64(IsEmpty ? new byte[0] : Bytes,0,Length);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Expects the elements in exactly the order ToXml writes them.
        /// </summary>
        public void FromXml ( System.Xml.XmlTextReader reader )
        {
            reader.ReadStartElement("U1Image");

            DateTime creationTime = DateTime.Parse(reader.ReadElementString("CreationTime"));
            // The stored CRC is read and dropped; Create recomputes it from the decoded bytes.
            reader.ReadElementString("Crc");

            reader.ReadStartElement("Voltage");
            N6030AU1ImageVoltage voltage = (N6030AU1ImageVoltage)Int32.Parse(reader.ReadElementString("Value"));
            reader.ReadElementString("FriendlyValue");
            reader.ReadEndElement();

            reader.ReadStartElement("Mode");
            N6030AU1ImageMode mode = (N6030AU1ImageMode)Int32.Parse(reader.ReadElementString("Value"));
            reader.ReadElementString("FriendlyValue");
            reader.ReadEndElement();

            int length = Int32.Parse(reader.ReadElementString("Length"));

            // The Length element sizes the array before the base64 content is decoded into it.
            byte[] bytes = new byte[length];
            reader.MoveToContent();
            reader.ReadBase64(bytes,0,bytes.Length);
            reader.Read();

            reader.ReadEndElement();

            Create(creationTime,voltage,mode,bytes);
        }
    }
}
