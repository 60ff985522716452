namespace st.net.NetBase
{
	public class guild_member_list
	{
		public guild_member_list()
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
