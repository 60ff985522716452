namespace st.net.NetBase
{
	public class task_list_info
	{
		public task_list_info()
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
