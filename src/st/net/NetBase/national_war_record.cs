/*
 * Declares no data, so serialising it reads and writes zero bytes.
 */
namespace st.net.NetBase
{
	public class national_war_record
	{
		public national_war_record()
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
