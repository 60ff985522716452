/*
 * Declares no fields, so neither method reads or writes any bytes.
 */
namespace st.net.NetBase
{
	public class home_building_worker_info
	{
		public home_building_worker_info()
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
