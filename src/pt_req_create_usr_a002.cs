/*
 * Holds a character creation request for packet 0xA002. The body is a name string followed by two
 * uints, prof and camp, in the same order in both directions.
 */
using st.net.NetBase;

public class pt_req_create_usr_a002 : Pt
{
	public string name;
	public uint prof;
	public uint camp;

	public pt_req_create_usr_a002()
	{
		Id = 0xA002;
	}

	public override Pt createNew()
	{
		return new pt_req_create_usr_a002();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.name = reader.Read_str();
		this.prof = reader.Read_uint();
		this.camp = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(this.name);
		writer.write_int(this.prof);
		writer.write_int(this.camp);
		return writer.data;
	}
}
