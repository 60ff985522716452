/*
 * Message 0xE10A holding one title number; fromBinary reads it from the bytes, toBinary writes it
 * back, and createNew returns a blank instance.
 */
using st.net.NetBase;

public class pt_acquire_new_title_e10a : Pt
{
	public uint title;

	public pt_acquire_new_title_e10a()
	{
		Id = 0xE10A;
	}

	public override Pt createNew()
	{
		return new pt_acquire_new_title_e10a();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.title = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.title);
		return writer.data;
	}
}
