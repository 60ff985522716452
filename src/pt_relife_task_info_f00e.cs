/*
 * Serializes a message made of one uint time followed by a ushort-counted list of relife_task_info
 * entries, read and written in that order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_relife_task_info_f00e : st.net.NetBase.Pt {
    public uint	time;
    public List<st.net.NetBase.relife_task_info> relife_task_info = new List<st.net.NetBase.relife_task_info>();
    public pt_relife_task_info_f00e()
        : base() {
        Id = 61454;
    }
    public override Pt createNew() {
        return new pt_relife_task_info_f00e();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        time = reader.Read_uint();
        ushort relife_task_info_count = reader.Read_ushort();
        // A fresh list is made on every read, so repeated fromBinary calls on one instance do not
        // pile up entries.
        relife_task_info = new List<st.net.NetBase.relife_task_info>();
        for (int i = 0; i < relife_task_info_count; i++) { 
            st.net.NetBase.relife_task_info tmprelife_task_info = new st.net.NetBase.relife_task_info();
            // Each entry consumes its own bytes from the shared reader before the next one is
            // created.
            tmprelife_task_info.fromBinary(reader);
            relife_task_info.Add(tmprelife_task_info);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(time);
        ushort relife_task_info_count = (ushort)relife_task_info.Count;
        // The count goes out before any entry, so the reader knows how many nested fromBinary
        // calls to make.
        writer.write_short(relife_task_info_count);
        for (int i = 0; i < relife_task_info_count; i++) {
            st.net.NetBase.relife_task_info tmprelife_task_info = relife_task_info[i];
            tmprelife_task_info.toBinary(writer);
        }
        return writer.data;
    }
}
