/*
 * Carries a reward_id and a list of time_reward entries. After the id comes a ushort count, then
 * each entry serializes itself on the same reader or writer, so entries lie back to back and each
 * must consume exactly the bytes it writes.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 时间奖励奖励协议;
/// </summary>
public class pt_time_reward_item_f002 : Pt
{
    public uint reward_id;
    public List<time_reward> item_list = new List<time_reward>();

    public pt_time_reward_item_f002()
    {
        Id = 0xF002;
    }

    public override Pt createNew()
    {
        return new pt_time_reward_item_f002();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        reward_id = reader.Read_uint();
        ushort __item_list_size = reader.Read_ushort();
        item_list = new List<time_reward>();
        for (int i=0; i<__item_list_size; i++){
            // A new time_reward is made for each slot and filled from the shared reader, so the
            // reader's position moves past each entry in turn.
            time_reward __item = new time_reward();
            __item.fromBinary(reader);
            item_list.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(reward_id);
        ushort __item_list_size = (ushort)item_list.Count;
        writer.write_short(__item_list_size);
        for (int i=0; i<__item_list_size; i++){
            time_reward __item = item_list[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
