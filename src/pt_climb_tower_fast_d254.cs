/*
 * Message 53844 sends a single tower_id; the reader and writer each handle only that one unsigned
 * field, so the payload holds nothing else.
 */
using st.net.NetBase;
// 爬塔buff 53844
public class pt_climb_tower_fast_d254 : st.net.NetBase.Pt
{
	public uint tower_id;
	public pt_climb_tower_fast_d254()
	{
		Id = 53844; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_climb_tower_fast_d254();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		tower_id = reader.Read_uint();
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(tower_id);
		return writer.data;
	}
}
