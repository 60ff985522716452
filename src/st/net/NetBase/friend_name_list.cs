/*
 * A record holding only name; its size is two bytes plus the name's UTF-8 length.
 */
namespace st.net.NetBase
{
	public class friend_name_list
	{
		public string name;

		public friend_name_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.name = reader.Read_str();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_str(this.name);
		}
	}
}
