/*
 * Holds a store purchase for packet 0xD034 as four uints: store_id, cell_id, buy_num and seq.
 * Decode and encode use the same order, reading each with Read_uint and writing each with
 * write_int.
 */
using st.net.NetBase;

public class pt_store_buy_d034 : Pt
{
	public uint store_id;
	public uint cell_id;
	public uint buy_num;
	public uint seq;

	public pt_store_buy_d034()
	{
		Id = 0xD034;
	}

	public override Pt createNew()
	{
		return new pt_store_buy_d034();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.store_id = reader.Read_uint();
		this.cell_id = reader.Read_uint();
		this.buy_num = reader.Read_uint();
		this.seq = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.store_id);
		writer.write_int(this.cell_id);
		writer.write_int(this.buy_num);
		writer.write_int(this.seq);
		return writer.data;
	}
}
