/*
 * Has no fields, so reading and writing consume and produce nothing.
 */
namespace st.net.NetBase
{
	public class mount_equip_list
	{
		public mount_equip_list()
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
