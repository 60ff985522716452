/*
 * Holds a signed royal_box_id and a list of recycle_list items, encoded as the id, a ushort count,
 * then each item's own bytes.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_royal_box_succeed_d169 : Pt
{
	public int royal_box_id;
	public List<recycle_list> item_list = new List<recycle_list>();
	public pt_royal_box_succeed_d169()
    {
        Id = 53609;
    }

    public override Pt createNew()
    {
        return new pt_royal_box_succeed_d169();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.royal_box_id = reader.Read_int();
        ushort item_list_length = reader.Read_ushort();
        // Replacing the list means that decoding into a reused instance yields only the items from
        // this buffer; a count of zero leaves it empty.
        this.item_list = new List<recycle_list>();
        for (int i = 0; i < item_list_length; ++i)
        {
			 recycle_list item_list_info = new recycle_list();
             item_list_info.fromBinary(reader);
            this.item_list.Add(item_list_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.royal_box_id);
        ushort item_list_count = (ushort)this.item_list.Count;
        writer.write_short(item_list_count);
        for (int i = 0; i < item_list_count; ++i)
        {
            recycle_list item_list_info = this.item_list[i];
            // Items append to the same writer, so the returned array holds the id, the count and
            // all items.
            item_list_info.toBinary(writer);
        }
        return writer.data;
    }
}
