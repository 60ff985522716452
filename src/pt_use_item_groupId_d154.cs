/*
 * Encodes and decodes a list of use_item_groupId records as a ushort count followed by each record
 * serialized on the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_use_item_groupId_d154 : Pt
{
    /// <summary>
    /// The field and its element type share a name; after new the name is the type, while Add,
    /// Count and indexing reach this list.
    /// </summary>
    public List<use_item_groupId> use_item_groupId = new List<use_item_groupId>();

    public pt_use_item_groupId_d154()
    {
        Id = 0xD154;
    }

    public override Pt createNew()
    {
        return new pt_use_item_groupId_d154();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // A count of zero leaves the list empty and nothing else is read.
        ushort __use_item_groupId_size = reader.Read_ushort();
        use_item_groupId = new List<use_item_groupId>();
        for (int i=0; i<__use_item_groupId_size; i++){
            use_item_groupId __item = new use_item_groupId();
            __item.fromBinary(reader);
            use_item_groupId.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort __use_item_groupId_size = (ushort)use_item_groupId.Count;
        writer.write_short(__use_item_groupId_size);
        for (int i=0; i<__use_item_groupId_size; i++){
            use_item_groupId __item = use_item_groupId[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
