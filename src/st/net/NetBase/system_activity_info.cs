namespace st.net.NetBase
{
	public class system_activity_info
	{
		public system_activity_info()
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
