/*
 * Describes one exchange as a 64-bit id followed by need_item, need_num, gain_item and gain_num.
 * The reader and writer visit these fields in that same order.
 */
namespace st.net.NetBase
{
	public class treasure_exchange_des
	{
		public ulong id;
		public uint need_item;
		public uint need_num;
		public uint gain_item;
		public uint gain_num;

		public treasure_exchange_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			// The id is read and written as a ulong, unlike the four uint fields after it.
			this.id = reader.Read_ulong();
			this.need_item = reader.Read_uint();
			this.need_num = reader.Read_uint();
			this.gain_item = reader.Read_uint();
			this.gain_num = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.id);
			writer.write_int(this.need_item);
			writer.write_int(this.need_num);
			writer.write_int(this.gain_item);
			writer.write_int(this.gain_num);
		}
	}
}
