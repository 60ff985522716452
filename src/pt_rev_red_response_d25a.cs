/*
 * Holds a 64-bit uid followed by three unsigned values, read and written in the same fixed order;
 * the uid goes through the long-sized reader and writer calls and the other three through the
 * int-sized ones.
 */
using System;
using st.net.NetBase;


public class pt_rev_red_response_d25a : Pt
{
	public UInt64 uid;
	public uint diamond;
	public uint red_num;
	public uint red_max_num;
	public pt_rev_red_response_d25a()
    {
        Id = 53850;
    }

    public override Pt createNew()
    {
        return new pt_rev_red_response_d25a();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.uid = reader.Read_ulong();
		 this.diamond = reader.Read_uint();
		 this.red_num = reader.Read_uint();
		 this.red_max_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_long(this.uid);
		writer.write_int(this.diamond);
		writer.write_int(this.red_num);
		writer.write_int(this.red_max_num);
        return writer.data;
    }
}
