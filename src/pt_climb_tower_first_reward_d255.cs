/*
 * Message 53845 carries only a tower_id. It encodes that one unsigned value and decodes it from
 * the same position, with no other fields before or after it.
 */
using st.net.NetBase;
// 爬塔首次通关奖励 53845
public class pt_climb_tower_first_reward_d255 : st.net.NetBase.Pt
{
	public uint tower_id;
	public pt_climb_tower_first_reward_d255()
	{
		Id = 53845; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_climb_tower_first_reward_d255();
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
