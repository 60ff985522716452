/*
 * Encodes and decodes a list of unlock_atlas_list records: a ushort count, then each record read
 * or written through the shared reader or writer in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 图鉴解锁(响应)
/// </summary>
public class pt_unlock_atlas_d148 : Pt
{
    /// <summary>
    /// The field shares its name with its element type; after new the name means the type, while
    /// Add and indexing reach this list.
    /// </summary>
    public List<unlock_atlas_list> unlock_atlas_list = new List<unlock_atlas_list>();

    public pt_unlock_atlas_d148()
    {
        Id = 0xD148;
    }

    public override Pt createNew()
    {
        return new pt_unlock_atlas_d148();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // A count of zero leaves the list empty.
        ushort __unlock_atlas_list_size = reader.Read_ushort();
        unlock_atlas_list = new List<unlock_atlas_list>();
        for (int i=0; i<__unlock_atlas_list_size; i++){
            unlock_atlas_list __item = new unlock_atlas_list();
            __item.fromBinary(reader);
            unlock_atlas_list.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort __unlock_atlas_list_size = (ushort)unlock_atlas_list.Count;
        writer.write_short(__unlock_atlas_list_size);
        for (int i=0; i<__unlock_atlas_list_size; i++){
            unlock_atlas_list __item = unlock_atlas_list[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
