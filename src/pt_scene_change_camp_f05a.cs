/*
 * Holds a 64-bit id and an unsigned new_camp, written as the id through write_long and then
 * new_camp through write_int, and read back in that same order.
 */
using System;
using st.net.NetBase;


public class pt_scene_change_camp_f05a : Pt
{
	public UInt64 id;
	public uint new_camp;
	public pt_scene_change_camp_f05a()
    {
        Id = 61530;
    }

    public override Pt createNew()
    {
        return new pt_scene_change_camp_f05a();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.id = reader.Read_ulong();
		 this.new_camp = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_long(this.id);
		writer.write_int(this.new_camp);
        return writer.data;
    }
}
