namespace st.net.NetBase
{
	public class limit_achievement_des
	{
		public limit_achievement_des()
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
