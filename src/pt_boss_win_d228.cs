/*
 * Reports a boss fight result (Id 0xD228): three ints (boss_id, demage, rank) followed by a
 * 16-bit-counted list of item_list rewards. fromBinary and toBinary walk the same sequence, so the
 * fixed fields must stay ahead of the item count.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_boss_win_d228 : Pt
{
   public int boss_id;	//【类型】 int    【描述】 boss的id
   public int demage;	//【类型】 int    【描述】 伤害
   public int rank;	//【类型】 int    【描述】 排名
   public List<item_list> items = new List<item_list>();	//【类型】 List<item_list>   【描述】 

    public pt_boss_win_d228()
    {
        this.Id = 53800;
    }

    public override Pt createNew()
    {
        return new pt_boss_win_d228();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.boss_id = this.reader.Read_int();
        this.demage = this.reader.Read_int();
        this.rank = this.reader.Read_int();
        ushort items_len = this.reader.Read_ushort();
        // The three ints are already consumed, so the item count is the next field. The list is
        // rebuilt rather than appended to.
        this.items = new List<item_list>();
        for (int len_items = 0; len_items < items_len; len_items++)
        {
            item_list items_item = new item_list();
            items_item.fromBinary(this.reader);
            this.items.Add(items_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        this.writer.write_int(this.boss_id);
        this.writer.write_int(this.demage);
        this.writer.write_int(this.rank);
        // The narrowed count bounds the loop, keeping the header equal to the number of items
        // written.
        ushort items_len = (ushort)this.items.Count;
        this.writer.write_short(items_len);
        for (int i_items = 0; i_items < items_len; i_items++)
        {
            item_list items_item = this.items[i_items];
            items_item.toBinary(this.writer);
        }
        
        return this.writer.data;
    }
}
