namespace st.net.NetBase
{
	/// <summary>
	/// A type with no fields: it reads and writes no bytes.
	/// </summary>
	public class unlock_atlas_list
	{
		public unlock_atlas_list()
		{
		}

		/// <summary>
		/// Consumes nothing from the reader, so the next field starts here.
		/// </summary>
		public void fromBinary(ByteReader reader)
		{
		}

		public void toBinary(ByteWriter writer)
		{
		}
	}
}
