/*
 * Carries the outcome of one arena challenge: the rank change, the reward items, a profile for
 * each side and two scene_damage_list tables. fromBinary parses a byte array with a ByteReader in
 * a fixed field order, and toBinary writes the same order with a ByteWriter, so the two methods
 * must always change together. Each list goes on the wire as a 16-bit count followed by its
 * entries, and each entry encodes itself through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_arena_result_d22e : Pt
{
   public int result;	//【类型】 int    【描述】 1：成功，0：失败，-1:给定排名无挑战玩家
   public int curr_rank;	//【类型】 int    【描述】 当前排名
   public int to_rank;	//【类型】 int    【描述】 挑战目标排名
   public int up_rank;	//【类型】 int    【描述】 提升排名
   public List<item_list> reward = new List<item_list>();	//【类型】 List<item_list>   【描述】 奖品
   public int prof;	//【类型】 int    【描述】 职业
   public int lev;	//【类型】 int    【描述】 等级
   public string name;	//【类型】 string    【描述】 名字
   public int fighting;	//【类型】 int    【描述】 战力
   public int headid;	//【类型】 int    【描述】 头像
   public int challed_prof;	//【类型】 int    【描述】 被挑战职业
   public int challed_lev;	//【类型】 int    【描述】 被挑战等级
   public string challed_name;	//【类型】 string    【描述】 被挑战名字
   public int challed_fighting;	//【类型】 int    【描述】 被挑战战力
   public List<scene_damage_list> damage_list = new List<scene_damage_list>();	//【类型】 List<scene_damage_list>   【描述】 己方伤亡表
   public List<scene_damage_list> treat_list = new List<scene_damage_list>();	//【类型】 List<scene_damage_list>   【描述】 敌方伤亡表

    public pt_arena_result_d22e()
    {
        // 53806 is 0xD22E, which matches the hex suffix in the class name.
        this.Id = 53806;
    }

    public override Pt createNew()
    {
        return new pt_arena_result_d22e();
    }

    public override void fromBinary(byte[] binary)
    {
        // The reader is kept in the inherited field and every Read_ call advances it, so the
        // assignments below must stay in wire order.
        this.reader = new ByteReader(binary);
        this.result = this.reader.Read_int();
        this.curr_rank = this.reader.Read_int();
        this.to_rank = this.reader.Read_int();
        this.up_rank = this.reader.Read_int();
        // A 16-bit count comes before the entries, and a count of 0 leaves reward empty. Assigning
        // a new list means a second parse replaces the first parse's items instead of appending to
        // them.
        ushort reward_len = this.reader.Read_ushort();
        this.reward = new List<item_list>();
        for (int len_reward = 0; len_reward < reward_len; len_reward++)
        {
            item_list reward_item = new item_list();
            // Each item reads its own fields from the same reader, which leaves the reader at the
            // next top-level field, prof.
            reward_item.fromBinary(this.reader);
            this.reward.Add(reward_item);
        }
        
        // Own-side block: prof, lev, name, fighting, headid. The challenged side follows with
        // prof, lev, name and fighting but no headid.
        this.prof = this.reader.Read_int();
        this.lev = this.reader.Read_int();
        this.name = this.reader.Read_str();
        this.fighting = this.reader.Read_int();
        this.headid = this.reader.Read_int();
        this.challed_prof = this.reader.Read_int();
        this.challed_lev = this.reader.Read_int();
        this.challed_name = this.reader.Read_str();
        this.challed_fighting = this.reader.Read_int();
        // The two tables are read back to back, damage_list first. Swapping the blocks on either
        // side would silently exchange the own-side and enemy tables.
        ushort damage_list_len = this.reader.Read_ushort();
        this.damage_list = new List<scene_damage_list>();
        for (int len_damage_list = 0; len_damage_list < damage_list_len; len_damage_list++)
        {
            scene_damage_list damage_list_item = new scene_damage_list();
            damage_list_item.fromBinary(this.reader);
            this.damage_list.Add(damage_list_item);
        }
        
        ushort treat_list_len = this.reader.Read_ushort();
        this.treat_list = new List<scene_damage_list>();
        for (int len_treat_list = 0; len_treat_list < treat_list_len; len_treat_list++)
        {
            scene_damage_list treat_list_item = new scene_damage_list();
            treat_list_item.fromBinary(this.reader);
            this.treat_list.Add(treat_list_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        this.writer.write_int(this.result);
        this.writer.write_int(this.curr_rank);
        this.writer.write_int(this.to_rank);
        this.writer.write_int(this.up_rank);
        // Count is narrowed to 16 bits, and the same narrowed value bounds the loop, so the count
        // written always equals the number of entries written. A list must stay under 65536
        // entries to go out whole.
        ushort reward_len = (ushort)this.reward.Count;
        this.writer.write_short(reward_len);
        for (int i_reward = 0; i_reward < reward_len; i_reward++)
        {
            item_list reward_item = this.reward[i_reward];
            reward_item.toBinary(this.writer);
        }
        
        this.writer.write_int(this.prof);
        this.writer.write_int(this.lev);
        this.writer.write_str(this.name);
        this.writer.write_int(this.fighting);
        this.writer.write_int(this.headid);
        this.writer.write_int(this.challed_prof);
        this.writer.write_int(this.challed_lev);
        this.writer.write_str(this.challed_name);
        this.writer.write_int(this.challed_fighting);
        ushort damage_list_len = (ushort)this.damage_list.Count;
        this.writer.write_short(damage_list_len);
        for (int i_damage_list = 0; i_damage_list < damage_list_len; i_damage_list++)
        {
            scene_damage_list damage_list_item = this.damage_list[i_damage_list];
            damage_list_item.toBinary(this.writer);
        }
        
        ushort treat_list_len = (ushort)this.treat_list.Count;
        this.writer.write_short(treat_list_len);
        for (int i_treat_list = 0; i_treat_list < treat_list_len; i_treat_list++)
        {
            scene_damage_list treat_list_item = this.treat_list[i_treat_list];
            treat_list_item.toBinary(this.writer);
        }
        
        // Returns the writer's buffer. The writer stays in the inherited field until the next
        // toBinary call replaces it.
        return this.writer.data;
    }
}
