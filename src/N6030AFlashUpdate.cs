using System.Xml;

namespace Agilent.Api.N6030A
{
	/// <summary>
	/// A flash update file: an N6030AFlashUpdate element holding U1Image elements as
	/// <see cref="N6030AU1Image.ToXml"/> writes them.
	/// </summary>
	/// @since 1.0.0.0
	public class N6030AFlashUpdate
	{
		private N6030AU1Images _Images;

		/// <summary>
		/// Reads every image of the update file, in file order.
		/// </summary>
		/// @since 1.0.0.0
		public N6030AFlashUpdate(string fileName)
		{
			_Images = new N6030AU1Images();
			XmlTextReader reader = new XmlTextReader(fileName);
			try
			{
				reader.ReadStartElement("N6030AFlashUpdate");
				while (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "U1Image")
				{
					N6030AU1Image image = new N6030AU1Image();
					image.FromXml(reader);
					_Images.Add(image);
				}
				reader.ReadEndElement();
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Get the images of the update file.
		/// </summary>
		/// @since 1.0.0.0
		public N6030AU1Images Images
		{
			get
			{
				return _Images;
			}
		}
	}
}
