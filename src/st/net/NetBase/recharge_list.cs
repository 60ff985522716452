namespace st.net.NetBase
{
	public class recharge_list
	{
		public recharge_list()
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
