namespace st.net.NetBase
{
	public class resource_list
	{
		public resource_list()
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
