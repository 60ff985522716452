/*
 * Reads and writes a bare list of treasure_rewards_info records with no header: a ushort count,
 * then each record in order through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 玩家夺宝列表奖励信息(响应)
/// </summary>
public class pt_treasure_rewards_d405 : Pt
{
    public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

    public pt_treasure_rewards_d405()
    {
        Id = 0xD405;
    }

    public override Pt createNew()
    {
        return new pt_treasure_rewards_d405();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The payload opens with the count; a count of zero gives an empty list and nothing more
        // is read.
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
        // The count is cast before the loop runs, so 65537 records become a prefix of 1 and only
        // the first record is written, keeping prefix and body in agreement.
        ushort __treasure_rewards_info_size = (ushort)treasure_rewards_info.Count;
        writer.write_short(__treasure_rewards_info_size);
        for (int i=0; i<__treasure_rewards_info_size; i++){
            treasure_rewards_info __item = treasure_rewards_info[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
