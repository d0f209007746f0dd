namespace Agilent.Api.N6030A
{
	/// <summary>
	/// The user key area of flash memory.
	/// </summary>
	/// @since 1.0.0.0
	public class N6030AFlashUserKeys
	{
		private InternalN6030ASession _Session;
		private System.IO.BinaryWriter _Writer;
		private System.IO.BinaryReader _Reader;

		/// @since 1.0.0.0
		public N6030AFlashUserKeys(InternalN6030ASession session,
								   System.IO.BinaryWriter writer,
								   System.IO.BinaryReader reader)
		{
			_Session = session;
			_Writer	 = writer;
			_Reader	 = reader;
		}
	}
}
