/*
 * Holds three unsigned values; fromBinary reads quick_buy_id, quick_buy_item and quick_buy_num in
 * the exact order toBinary writes them, so reordering one side breaks the other.
 */
using st.net.NetBase;


public class pt_return_quick_buy_d160 : Pt
{
	public uint quick_buy_id;
	public uint quick_buy_item;
	public uint quick_buy_num;
	public pt_return_quick_buy_d160()
    {
        Id = 53600;
    }

    public override Pt createNew()
    {
        return new pt_return_quick_buy_d160();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.quick_buy_id = reader.Read_uint();
		 this.quick_buy_item = reader.Read_uint();
		 this.quick_buy_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.quick_buy_id);
		writer.write_int(this.quick_buy_item);
		writer.write_int(this.quick_buy_num);
        return writer.data;
    }
}
