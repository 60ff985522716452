/*
 * Holds one store cell's cell_id, config_id, buy_price and buy_num as unsigned values. fromBinary
 * and toBinary walk these fields in one shared order, so each value lands in its own field.
 */
namespace st.net.NetBase
{
	public class store_cell_info
	{
		public uint cell_id;
		public uint config_id;
		public uint buy_price;
		public uint buy_num;

		public store_cell_info()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.cell_id = reader.Read_uint();
			this.config_id = reader.Read_uint();
			this.buy_price = reader.Read_uint();
			this.buy_num = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.cell_id);
			writer.write_int(this.config_id);
			writer.write_int(this.buy_price);
			writer.write_int(this.buy_num);
		}
	}
}
