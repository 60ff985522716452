/*
 * Message 53586 holds an activity_state flag, then a ushort-counted list of activity_id_list
 * entries that serialize themselves through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 镖车活动状态 53586
public class pt_dart_activity_state_d152 : st.net.NetBase.Pt
{
	public uint activity_state;// 0关闭 1开启
	public List<activity_id_list> activity_id_list = new List<activity_id_list>();
	public pt_dart_activity_state_d152()
	{
		Id = 53586; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_dart_activity_state_d152();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		activity_state = reader.Read_uint();
		// The list comes after the state flag and is rebuilt fresh, so a count of 0 leaves it
		// empty.
		ushort activity_id_listLen = reader.Read_ushort();
		activity_id_list = new List<activity_id_list>();
		for (int i = 0; i < activity_id_listLen; ++i)
		{
			activity_id_list val = new activity_id_list();
			val.fromBinary(reader);
			activity_id_list.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(activity_state);
		ushort activity_id_listLen = (ushort)activity_id_list.Count;
		writer.write_short(activity_id_listLen);
		for (int i = 0; i < activity_id_listLen; ++i)
		{
			activity_id_list val = activity_id_list[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
