/*
 * Holds two messages: one carries a ushort-counted list of rent_entourage_list entries in datas,
 * the other a single ulong uid. Each fromBinary and toBinary assigns a new reader or writer on the
 * base, so one instance can be decoded or encoded again and again.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_rent_entourage_info_d250 : st.net.NetBase.Pt {
    public List<st.net.NetBase.rent_entourage_list> datas = new List<st.net.NetBase.rent_entourage_list>();
    public pt_rent_entourage_info_d250()
        : base() {
        Id = 53840;
    }
    public override Pt createNew() {
        return new pt_rent_entourage_info_d250();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        ushort datas_count = reader.Read_ushort();
        datas = new List<st.net.NetBase.rent_entourage_list>();
        for (int i = 0; i < datas_count; i++) { 
            st.net.NetBase.rent_entourage_list tmpdatas = new st.net.NetBase.rent_entourage_list();
            // Every entry is parsed from the same reader, which advances it for the next entry.
            tmpdatas.fromBinary(reader);
            datas.Add(tmpdatas);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        // The count is cast once and reused as the loop bound, so the entries written always match
        // the count written.
        ushort datas_count = (ushort)datas.Count;
        writer.write_short(datas_count);
        for (int i = 0; i < datas_count; i++) {
            st.net.NetBase.rent_entourage_list tmpdatas = datas[i];
            tmpdatas.toBinary(writer);
        }
        return writer.data;
    }
}
public class pt_rep_add_friend_confirm_d10b : st.net.NetBase.Pt {
    public ulong	uid;
    public pt_rep_add_friend_confirm_d10b()
        : base() {
        Id = 53515;
    }
    public override Pt createNew() {
        return new pt_rep_add_friend_confirm_d10b();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // uid is read as an unsigned 64-bit value and written back with write_long.
        uid = reader.Read_ulong();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_long(uid);
        return writer.data;
    }
}
