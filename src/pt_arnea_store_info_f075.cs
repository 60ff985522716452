/*
 * Carries the arena store listing (Id 0xF075): only a 16-bit entry count followed by that many
 * arena_store_info_list records. Each record reads or writes its own fields through the reader or
 * writer this message creates.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_arnea_store_info_f075 : Pt
{
   public List<arena_store_info_list> list = new List<arena_store_info_list>();	//【类型】 List<arena_store_info_list>   【描述】 商品列表

    public pt_arnea_store_info_f075()
    {
        this.Id = 61557;
    }

    public override Pt createNew()
    {
        return new pt_arnea_store_info_f075();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        ushort list_len = this.reader.Read_ushort();
        // A fresh list replaces the old one, so parsing twice does not append. A zero count gives
        // an empty listing.
        this.list = new List<arena_store_info_list>();
        for (int len_list = 0; len_list < list_len; len_list++)
        {
            arena_store_info_list list_item = new arena_store_info_list();
            list_item.fromBinary(this.reader);
            this.list.Add(list_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        // The narrowed count also bounds the loop, which keeps the written count equal to the
        // number of records written.
        ushort list_len = (ushort)this.list.Count;
        this.writer.write_short(list_len);
        for (int i_list = 0; i_list < list_len; i_list++)
        {
            arena_store_info_list list_item = this.list[i_list];
            list_item.toBinary(this.writer);
        }
        
        return this.writer.data;
    }
}
