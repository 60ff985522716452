/*
 * Serializes a message holding only drops, a list of drop_des entries preceded by a ushort count.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_continue_hc_e118 : st.net.NetBase.Pt {
    public List<st.net.NetBase.drop_des> drops = new List<st.net.NetBase.drop_des>();
    public pt_req_continue_hc_e118()
        : base() {
        Id = 57624;
    }
    public override Pt createNew() {
        return new pt_req_continue_hc_e118();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        ushort drops_count = reader.Read_ushort();
        drops = new List<st.net.NetBase.drop_des>();
        for (int i = 0; i < drops_count; i++) { 
            st.net.NetBase.drop_des tmpdrops = new st.net.NetBase.drop_des();
            // drop_des reads its own fields from the shared reader, so this loop does not need to
            // know their size.
            tmpdrops.fromBinary(reader);
            drops.Add(tmpdrops);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        ushort drops_count = (ushort)drops.Count;
        writer.write_short(drops_count);
        for (int i = 0; i < drops_count; i++) {
            // Entries are written in list order, which is the order fromBinary adds them back in.
            st.net.NetBase.drop_des tmpdrops = drops[i];
            tmpdrops.toBinary(writer);
        }
        return writer.data;
    }
}
