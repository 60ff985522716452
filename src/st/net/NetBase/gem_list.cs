namespace st.net.NetBase
{
	public class gem_list
	{
		public gem_list()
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
