/*
 * Serializes a ushort-counted list of plain uint ids, with no nested types.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_melting_d30e : st.net.NetBase.Pt {
    public List<uint> ids = new List<uint>();
    public pt_req_melting_d30e()
        : base() {
        Id = 54030;
    }
    public override Pt createNew() {
        return new pt_req_melting_d30e();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        ushort ids_count = reader.Read_ushort();
        ids = new List<uint>();
        for (int i = 0; i < ids_count; i++) { 
            // The ids are primitives, so each is read directly with Read_uint instead of through a
            // nested fromBinary.
            uint	tmpids;
            tmpids = reader.Read_uint();
            ids.Add(tmpids);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        ushort ids_count = (ushort)ids.Count;
        writer.write_short(ids_count);
        for (int i = 0; i < ids_count; i++) {
            uint	tmpids = ids[i];
            // Each id goes out with write_int, the same writer call these messages use for every
            // uint field.
            writer.write_int(tmpids);
        }
        return writer.data;
    }
}
