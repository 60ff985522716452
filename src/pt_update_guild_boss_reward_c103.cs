/*
 * Carries my_damage as a uint and two lists of id_list records, one for damage rewards and one for
 * kill rewards. Each list has its own ushort count, and both methods keep the order damage value,
 * damage list, kill list, so the second count is read only after every damage record has been
 * consumed.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 更新家族公会boss榜排行榜(响应)
/// </summary>
public class pt_update_guild_boss_reward_c103 : Pt
{
    public uint my_damage;
    public List<id_list> damage_reward_list = new List<id_list>();
    public List<id_list> kill_reward_list = new List<id_list>();

    public pt_update_guild_boss_reward_c103()
    {
        Id = 0xC103;
    }

    public override Pt createNew()
    {
        return new pt_update_guild_boss_reward_c103();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        my_damage = reader.Read_uint();
        ushort __damage_reward_list_size = reader.Read_ushort();
        damage_reward_list = new List<id_list>();
        for (int i=0; i<__damage_reward_list_size; i++){
            id_list __item = new id_list();
            __item.fromBinary(reader);
            damage_reward_list.Add(__item);
        }
        // With two damage records and no kill records, the layout is my_damage, 2, the two
        // records, then 0.
        ushort __kill_reward_list_size = reader.Read_ushort();
        kill_reward_list = new List<id_list>();
        for (int i=0; i<__kill_reward_list_size; i++){
            id_list __item = new id_list();
            __item.fromBinary(reader);
            kill_reward_list.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(my_damage);
        ushort __damage_reward_list_size = (ushort)damage_reward_list.Count;
        writer.write_short(__damage_reward_list_size);
        for (int i=0; i<__damage_reward_list_size; i++){
            id_list __item = damage_reward_list[i];
            __item.toBinary(writer);
        }
        // Each list is counted and cast on its own, so the kill count never depends on the size of
        // the damage list.
        ushort __kill_reward_list_size = (ushort)kill_reward_list.Count;
        writer.write_short(__kill_reward_list_size);
        for (int i=0; i<__kill_reward_list_size; i++){
            id_list __item = kill_reward_list[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
