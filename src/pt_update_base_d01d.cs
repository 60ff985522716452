/*
 * Carries a player uid and a list of property records for the base attribute update. Both methods
 * keep the order uid, ushort count, records, and each property serializes itself on the shared
 * reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 更新玩家基础属性(响应)
/// </summary>
public class pt_update_base_d01d : Pt
{
    public ulong uid;
    public List<property> property_list = new List<property>();

    public pt_update_base_d01d()
    {
        Id = 0xD01D;
    }

    public override Pt createNew()
    {
        return new pt_update_base_d01d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
        // The count follows the uid, so it is read only after the ulong; a count of zero leaves
        // property_list empty.
        ushort __property_list_size = reader.Read_ushort();
        property_list = new List<property>();
        for (int i=0; i<__property_list_size; i++){
            property __item = new property();
            __item.fromBinary(reader);
            property_list.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(uid);
        ushort __property_list_size = (ushort)property_list.Count;
        writer.write_short(__property_list_size);
        for (int i=0; i<__property_list_size; i++){
            property __item = property_list[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
