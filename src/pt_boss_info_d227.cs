/*
 * Carries the boss list (Id 0xD227) as a 16-bit count followed by that many boss_ex_info records,
 * each of which reads or writes its own fields.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_boss_info_d227 : Pt
{
   public List<boss_ex_info> boss_list = new List<boss_ex_info>();	//【类型】 List<boss_ex_info>   【描述】 boss列表

    public pt_boss_info_d227()
    {
        this.Id = 53799;
    }

    public override Pt createNew()
    {
        return new pt_boss_info_d227();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        ushort boss_list_len = this.reader.Read_ushort();
        // The new list replaces earlier contents. A count of 0 leaves boss_list empty.
        this.boss_list = new List<boss_ex_info>();
        for (int len_boss_list = 0; len_boss_list < boss_list_len; len_boss_list++)
        {
            boss_ex_info boss_list_item = new boss_ex_info();
            boss_list_item.fromBinary(this.reader);
            this.boss_list.Add(boss_list_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        // The loop uses the narrowed count, so what is written matches the header.
        ushort boss_list_len = (ushort)this.boss_list.Count;
        this.writer.write_short(boss_list_len);
        for (int i_boss_list = 0; i_boss_list < boss_list_len; i_boss_list++)
        {
            boss_ex_info boss_list_item = this.boss_list[i_boss_list];
            boss_list_item.toBinary(this.writer);
        }
        
        return this.writer.data;
    }
}
