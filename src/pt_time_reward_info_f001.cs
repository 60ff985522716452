/*
 * Converts time reward progress between fields and bytes: three uints framed around a list of
 * uints. Both methods use one order (step, extra_reward_state, a ushort count with its values,
 * then next_time), so any change to one method must be mirrored in the other.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 时间奖励信息协议;
/// </summary>
public class pt_time_reward_info_f001 : Pt
{
    public uint step;
    public uint extra_reward_state;
    public List<uint> fetched_list = new List<uint>();
    public uint next_time;

    public pt_time_reward_info_f001()
    {
        Id = 0xF001;
    }

    public override Pt createNew()
    {
        return new pt_time_reward_info_f001();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        step = reader.Read_uint();
        extra_reward_state = reader.Read_uint();
        // next_time sits after the list, so it is reached only once every counted value has been
        // read; a count of zero means it is read straight after the count.
        ushort __fetched_list_size = reader.Read_ushort();
        fetched_list = new List<uint>();
        for (int i=0; i<__fetched_list_size; i++){
            uint __item;
            __item = reader.Read_uint();
            fetched_list.Add(__item);
        }
        next_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(step);
        writer.write_int(extra_reward_state);
        ushort __fetched_list_size = (ushort)fetched_list.Count;
        writer.write_short(__fetched_list_size);
        for (int i=0; i<__fetched_list_size; i++){
            uint __item = fetched_list[i];
            writer.write_int(__item);
        }
        writer.write_int(next_time);
        return writer.data;
    }
}
