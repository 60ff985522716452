/*
 * Holds two unsigned values, nofity_type and data, and converts them to and from bytes in that
 * order; 61739 in the constructor is 0xF12B, matching the class name's suffix.
 */
using st.net.NetBase;


public class pt_revive_notify_f12b : Pt
{
	public uint nofity_type;
	public uint data;
	public pt_revive_notify_f12b()
    {
        Id = 61739;
    }

    public override Pt createNew()
    {
        return new pt_revive_notify_f12b();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.nofity_type = reader.Read_uint();
		 this.data = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.nofity_type);
		writer.write_int(this.data);
        return writer.data;
    }
}
