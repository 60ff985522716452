/*
 * Carries the camp leader's profile (Id 0xD235): the leader's 64-bit id and name, five int fields,
 * and a 16-bit-counted list of deputy_list entries. fromBinary reads this sequence from a
 * ByteReader, and toBinary writes the same sequence with a ByteWriter, so the two must always be
 * edited together. Each deputy reads or writes its own fields through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_camp_leader_info_d235 : Pt
{
   public ulong uid;	//【类型】 ulong    【描述】 首领的角色id
   public string name;	//【类型】 string    【描述】 首领的名字
   public int prof;	//【类型】 int    【描述】 职业
   public int military_lev;	//【类型】 int    【描述】 当前所有部队等级
   public int lev;	//【类型】 int    【描述】 角色等级
   public int limit_lev;	//【类型】 int    【描述】 兵种开启等级限制
   public int time;	//【类型】 int    【描述】 到期时间
   public List<deputy_list> deputys = new List<deputy_list>();	//【类型】 List<deputy_list>   【描述】 

    public pt_camp_leader_info_d235()
    {
        this.Id = 53813;
    }

    public override Pt createNew()
    {
        return new pt_camp_leader_info_d235();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        // uid is the only 64-bit field, so Read_ulong here must stay paired with write_long in
        // toBinary.
        this.uid = this.reader.Read_ulong();
        // The name is variable length, so every field after it sits at an offset that depends on
        // the string.
        this.name = this.reader.Read_str();
        this.prof = this.reader.Read_int();
        this.military_lev = this.reader.Read_int();
        this.lev = this.reader.Read_int();
        this.limit_lev = this.reader.Read_int();
        // time is the last fixed field before the deputy count and is stored exactly as received,
        // with no conversion.
        this.time = this.reader.Read_int();
        ushort deputys_len = this.reader.Read_ushort();
        // The new list drops any deputies from an earlier parse. A count of 0 leaves deputys
        // empty.
        this.deputys = new List<deputy_list>();
        for (int len_deputys = 0; len_deputys < deputys_len; len_deputys++)
        {
            deputy_list deputys_item = new deputy_list();
            deputys_item.fromBinary(this.reader);
            this.deputys.Add(deputys_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        this.writer.write_long(this.uid);
        this.writer.write_str(this.name);
        this.writer.write_int(this.prof);
        this.writer.write_int(this.military_lev);
        this.writer.write_int(this.lev);
        this.writer.write_int(this.limit_lev);
        this.writer.write_int(this.time);
        // The narrowed count also bounds the loop, so the header always equals the number of
        // deputies written.
        ushort deputys_len = (ushort)this.deputys.Count;
        this.writer.write_short(deputys_len);
        for (int i_deputys = 0; i_deputys < deputys_len; i_deputys++)
        {
            deputy_list deputys_item = this.deputys[i_deputys];
            deputys_item.toBinary(this.writer);
        }
        
        return this.writer.data;
    }
}
