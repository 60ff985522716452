/*
 * Message 53843 has no fields: fromBinary only creates a reader, and toBinary returns the data of
 * an empty writer, so the payload is empty.
 */
using st.net.NetBase;
// 爬塔重置 53843
public class pt_climb_tower_reset_d253 : st.net.NetBase.Pt
{
	public pt_climb_tower_reset_d253()
	{
		Id = 53843; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_climb_tower_reset_d253();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		return writer.data;
	}
}
