namespace st.net.NetBase
{
	public class guild_info_list
	{
		public guild_info_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
		}

		public void toBinary(ByteWriter writer)
		{
		}
	}
}
