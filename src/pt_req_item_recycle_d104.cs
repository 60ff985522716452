/*
 * Serializes a message whose body is a ushort count followed by that many recycle_list entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_item_recycle_d104 : st.net.NetBase.Pt {
    public List<st.net.NetBase.recycle_list> recycle_list = new List<st.net.NetBase.recycle_list>();
    public pt_req_item_recycle_d104()
        : base() {
        Id = 53508;
    }
    public override Pt createNew() {
        return new pt_req_item_recycle_d104();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        ushort recycle_list_count = reader.Read_ushort();
        recycle_list = new List<st.net.NetBase.recycle_list>();
        // The loop runs exactly as many times as the count that was read, and entries are added in
        // wire order.
        for (int i = 0; i < recycle_list_count; i++) { 
            st.net.NetBase.recycle_list tmprecycle_list = new st.net.NetBase.recycle_list();
            tmprecycle_list.fromBinary(reader);
            recycle_list.Add(tmprecycle_list);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        // The count is taken once and reused as the loop bound, so the entries written always
        // match the count written, even when a list longer than 65535 wraps the cast.
        ushort recycle_list_count = (ushort)recycle_list.Count;
        writer.write_short(recycle_list_count);
        for (int i = 0; i < recycle_list_count; i++) {
            st.net.NetBase.recycle_list tmprecycle_list = recycle_list[i];
            tmprecycle_list.toBinary(writer);
        }
        return writer.data;
    }
}
