/*
 * Holds one 64-bit oid, which is the whole payload: fromBinary reads it with Read_ulong and
 * toBinary writes it with write_long.
 */
using System;
using st.net.NetBase;


public class pt_scene_dec_c003 : Pt
{
	public UInt64 oid;
	public pt_scene_dec_c003()
    {
        Id = 49155;
    }

    public override Pt createNew()
    {
        return new pt_scene_dec_c003();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.oid = reader.Read_ulong();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_long(this.oid);
        return writer.data;
    }
}
