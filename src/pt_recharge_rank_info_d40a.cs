/*
 * Converts a message holding a uint rank and a list of recharge_rank_list entries to and from
 * bytes. fromBinary reads rank, then a ushort count, then that many entries from one shared
 * reader. toBinary writes the same fields in the same order, so the two methods must stay in step.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_recharge_rank_info_d40a : st.net.NetBase.Pt {
    public uint	rank;
    public List<st.net.NetBase.recharge_rank_list> recharge_rank_list = new List<st.net.NetBase.recharge_rank_list>();
    public pt_recharge_rank_info_d40a()
        : base() {
        // Every instance of this class gets this same fixed Id, and createNew returns a new
        // default instance rather than a copy.
        Id = 54282;
    }
    public override Pt createNew() {
        return new pt_recharge_rank_info_d40a();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        rank = reader.Read_uint();
        ushort recharge_rank_list_count = reader.Read_ushort();
        // The list is replaced, so entries from an earlier read are dropped rather than appended
        // to.
        recharge_rank_list = new List<st.net.NetBase.recharge_rank_list>();
        for (int i = 0; i < recharge_rank_list_count; i++) { 
            st.net.NetBase.recharge_rank_list tmprecharge_rank_list = new st.net.NetBase.recharge_rank_list();
            tmprecharge_rank_list.fromBinary(reader);
            recharge_rank_list.Add(tmprecharge_rank_list);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(rank);
        // The loop bound is this cast value. A list of 65,540 entries therefore writes a count of
        // 4 and only the first 4 entries, which keeps what is written consistent with its count.
        ushort recharge_rank_list_count = (ushort)recharge_rank_list.Count;
        writer.write_short(recharge_rank_list_count);
        for (int i = 0; i < recharge_rank_list_count; i++) {
            st.net.NetBase.recharge_rank_list tmprecharge_rank_list = recharge_rank_list[i];
            tmprecharge_rank_list.toBinary(writer);
        }
        return writer.data;
    }
}
