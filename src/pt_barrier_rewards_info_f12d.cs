/*
 * Carries barrier reward info (Id 0xF12D): an int type followed by a list of barrier_rewards_des
 * records. fromBinary reads the type, then a 16-bit count and that many records, and toBinary
 * writes the same sequence.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_barrier_rewards_info_f12d : Pt
{
   public int type;	//【类型】 int    【描述】 目标通关类型
   public List<barrier_rewards_des> datas = new List<barrier_rewards_des>();	//【类型】 List<barrier_rewards_des>   【描述】 

    public pt_barrier_rewards_info_f12d()
    {
        this.Id = 61741;
    }

    public override Pt createNew()
    {
        return new pt_barrier_rewards_info_f12d();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.type = this.reader.Read_int();
        ushort datas_len = this.reader.Read_ushort();
        // The type is already consumed at this point, so the count read just before is the next
        // two bytes. The new list drops earlier contents.
        this.datas = new List<barrier_rewards_des>();
        for (int len_datas = 0; len_datas < datas_len; len_datas++)
        {
            barrier_rewards_des datas_item = new barrier_rewards_des();
            datas_item.fromBinary(this.reader);
            this.datas.Add(datas_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        this.writer.write_int(this.type);
        // The count must be written after the type and before the records, matching the read
        // order; the loop is bounded by the narrowed count.
        ushort datas_len = (ushort)this.datas.Count;
        this.writer.write_short(datas_len);
        for (int i_datas = 0; i_datas < datas_len; i_datas++)
        {
            barrier_rewards_des datas_item = this.datas[i_datas];
            datas_item.toBinary(this.writer);
        }
        
        return this.writer.data;
    }
}
