/*
 * Message 53826 has an empty payload: decoding only sets up a reader, and encoding returns an
 * empty writer's data.
 */
using st.net.NetBase;
// 通知副本选择是原地复活还是回城 53826
public class pt_copy_notice_revive_d242 : st.net.NetBase.Pt
{
	public pt_copy_notice_revive_d242()
	{
		Id = 53826; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_copy_notice_revive_d242();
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
