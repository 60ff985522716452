namespace st.net.NetBase
{
	public class mail_list
	{
		public mail_list()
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
