/*
 * Carries the blacklist (Id 0xD181) as a 16-bit count followed by that many blacklist_list
 * entries. Each entry encodes itself through the reader or writer this message creates.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_blacklist_info_d181 : Pt
{
    public List<blacklist_list> blacklist_list = new List<blacklist_list>();	//【类型】 List<blacklist_list>   【描述】 黑名单数组

    public pt_blacklist_info_d181()
    {
        this.Id = 53633;
    }

    public override Pt createNew()
    {
        return new pt_blacklist_info_d181();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        ushort blacklist_list_len = this.reader.Read_ushort();
        // Reassigning the list means repeated parses never accumulate entries. A zero count yields
        // an empty blacklist.
        this.blacklist_list = new List<blacklist_list>();
        for (int len_blacklist_list = 0; len_blacklist_list < blacklist_list_len; len_blacklist_list++)
        {
            blacklist_list blacklist_list_item = new blacklist_list();
            blacklist_list_item.fromBinary(this.reader);
            this.blacklist_list.Add(blacklist_list_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        // The narrowed count is both written and used as the loop bound, so the header and the
        // body always agree.
        ushort blacklist_list_len = (ushort)this.blacklist_list.Count;
        this.writer.write_short(blacklist_list_len);
        for (int i_blacklist_list = 0; i_blacklist_list < blacklist_list_len; i_blacklist_list++)
        {
            blacklist_list blacklist_list_item = this.blacklist_list[i_blacklist_list];
            blacklist_list_item.toBinary(this.writer);
        }
        
        return this.writer.data;
    }
}
