namespace st.net.NetBase
{
	public class team_member_list
	{
		public team_member_list()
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
