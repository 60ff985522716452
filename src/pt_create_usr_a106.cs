/*
 * Holds one 64-bit uid for packet 0xA106, read with Read_ulong and written with write_long. The
 * body has no other field.
 */
using st.net.NetBase;

public class pt_create_usr_a106 : Pt
{
	public ulong uid;

	public pt_create_usr_a106()
	{
		Id = 0xA106;
	}

	public override Pt createNew()
	{
		return new pt_create_usr_a106();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.uid = reader.Read_ulong();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(this.uid);
		return writer.data;
	}
}
