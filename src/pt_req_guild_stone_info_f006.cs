/*
 * Serializes a uint type, a ushort-counted stone_list of guild_stone_list entries, and then
 * can_get. On the wire can_get sits after the list, not where it is declared, in both fromBinary
 * and toBinary.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_guild_stone_info_f006 : st.net.NetBase.Pt {
    public uint	type;
    public uint	can_get;
    public List<st.net.NetBase.guild_stone_list> stone_list = new List<st.net.NetBase.guild_stone_list>();
    public pt_req_guild_stone_info_f006()
        : base() {
        Id = 61446;
    }
    public override Pt createNew() {
        return new pt_req_guild_stone_info_f006();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        type = reader.Read_uint();
        ushort stone_list_count = reader.Read_ushort();
        stone_list = new List<st.net.NetBase.guild_stone_list>();
        for (int i = 0; i < stone_list_count; i++) { 
            st.net.NetBase.guild_stone_list tmpstone_list = new st.net.NetBase.guild_stone_list();
            tmpstone_list.fromBinary(reader);
            stone_list.Add(tmpstone_list);
        }
        // can_get is read only after every list entry has consumed its bytes, so its position
        // depends on each entry reading exactly its own fields.
        can_get = reader.Read_uint();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(type);
        ushort stone_list_count = (ushort)stone_list.Count;
        writer.write_short(stone_list_count);
        for (int i = 0; i < stone_list_count; i++) {
            st.net.NetBase.guild_stone_list tmpstone_list = stone_list[i];
            tmpstone_list.toBinary(writer);
        }
        // can_get is written after the list to match where fromBinary expects it. Moving it next
        // to type would misalign decoding.
        writer.write_int(can_get);
        return writer.data;
    }
}
