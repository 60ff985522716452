namespace st.net.NetBase
{
	public class worldboss_info
	{
		public worldboss_info()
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
