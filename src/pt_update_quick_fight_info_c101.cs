/*
 * Carries sweep counters and the rewards of one sweep: three signed int counters, three uint
 * reward amounts and a list of item_list records. Both methods walk these in one fixed order, with
 * the list last behind a ushort count, so a new field must go at the same position in both.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 更新功能玩法购买扫荡次数(响应)
/// </summary>
public class pt_update_quick_fight_info_c101 : Pt
{
    public int surplus_times;
    public int max_times;
    public int forever_times;
    public uint reward_exp;
    public uint reward_copper;
    public uint reward_res;
    public List<item_list> reward_item = new List<item_list>();

    public pt_update_quick_fight_info_c101()
    {
        Id = 0xC101;
    }

    public override Pt createNew()
    {
        return new pt_update_quick_fight_info_c101();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The signed counters come first, then the uint amounts; each reader call must match the
        // type of the field it fills.
        surplus_times = reader.Read_int();
        max_times = reader.Read_int();
        forever_times = reader.Read_int();
        reward_exp = reader.Read_uint();
        reward_copper = reader.Read_uint();
        reward_res = reader.Read_uint();
        // The list is last, so a count of zero ends the payload.
        ushort __reward_item_size = reader.Read_ushort();
        reward_item = new List<item_list>();
        for (int i=0; i<__reward_item_size; i++){
            item_list __item = new item_list();
            __item.fromBinary(reader);
            reward_item.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(surplus_times);
        writer.write_int(max_times);
        writer.write_int(forever_times);
        writer.write_int(reward_exp);
        writer.write_int(reward_copper);
        writer.write_int(reward_res);
        // The cast happens before the loop, so the prefix and the number of records written always
        // agree.
        ushort __reward_item_size = (ushort)reward_item.Count;
        writer.write_short(__reward_item_size);
        for (int i=0; i<__reward_item_size; i++){
            item_list __item = reward_item[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
