/*
 * Has no fields, so reading or writing it leaves the stream position unchanged.
 */
namespace st.net.NetBase
{
	public class atlas_team_list
	{
		public atlas_team_list()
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
