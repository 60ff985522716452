/*
 * Carries two uints, a type and a count for an out-of item, followed by a list of
 * treasure_rewards_info records. Both methods keep the same order: the two uints, a ushort count,
 * then each record serialized by its own methods on the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 玩家夺宝列表所有奖励信息(响应)
/// </summary>
public class pt_treasure_all_rewards_d407 : Pt
{
    public uint out_of_item_type;
    public uint out_of_item_num;
    /// <summary>
    /// The field shares its name with its element type; after new the name means the type, while
    /// Add, Count and indexing reach this list.
    /// </summary>
    public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

    public pt_treasure_all_rewards_d407()
    {
        Id = 0xD407;
    }

    public override Pt createNew()
    {
        return new pt_treasure_all_rewards_d407();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        out_of_item_type = reader.Read_uint();
        out_of_item_num = reader.Read_uint();
        ushort __treasure_rewards_info_size = reader.Read_ushort();
        treasure_rewards_info = new List<treasure_rewards_info>();
        for (int i=0; i<__treasure_rewards_info_size; i++){
            treasure_rewards_info __item = new treasure_rewards_info();
            __item.fromBinary(reader);
            treasure_rewards_info.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(out_of_item_type);
        writer.write_int(out_of_item_num);
        ushort __treasure_rewards_info_size = (ushort)treasure_rewards_info.Count;
        writer.write_short(__treasure_rewards_info_size);
        for (int i=0; i<__treasure_rewards_info_size; i++){
            treasure_rewards_info __item = treasure_rewards_info[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
