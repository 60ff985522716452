/*
 * Uses the same layout as the player head message (uid, useid, ushort count, usrid_list records)
 * but under Id 0xD21F, for a friend's head and frame change.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 好友头像头像框更换(响应)
/// </summary>
public class pt_usr_head_d21f : Pt
{
    public ulong uid;
    public uint useid;
    public List<usrid_list> headlist = new List<usrid_list>();

    public pt_usr_head_d21f()
    {
        Id = 0xD21F;
    }

    public override Pt createNew()
    {
        return new pt_usr_head_d21f();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
        useid = reader.Read_uint();
        // The count comes after both fixed fields, so uid and useid must be read first; a count of
        // zero leaves headlist empty.
        ushort __headlist_size = reader.Read_ushort();
        headlist = new List<usrid_list>();
        for (int i=0; i<__headlist_size; i++){
            usrid_list __item = new usrid_list();
            __item.fromBinary(reader);
            headlist.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(uid);
        writer.write_int(useid);
        // Each record writes itself on the shared writer, so usrid_list defines the layout of each
        // record.
        ushort __headlist_size = (ushort)headlist.Count;
        writer.write_short(__headlist_size);
        for (int i=0; i<__headlist_size; i++){
            usrid_list __item = headlist[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
