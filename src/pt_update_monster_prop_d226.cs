/*
 * Carries a monster's uint id and a list of property_list records, in the order id, ushort count,
 * records, both ways.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 更新怪物属性
/// </summary>
public class pt_update_monster_prop_d226 : Pt
{
    public uint id;
    /// <summary>
    /// The element type is property_list, not the property type used by the player base update
    /// message, so records of one cannot be added to the other's list.
    /// </summary>
    public List<property_list> propertys = new List<property_list>();

    public pt_update_monster_prop_d226()
    {
        Id = 0xD226;
    }

    public override Pt createNew()
    {
        return new pt_update_monster_prop_d226();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        id = reader.Read_uint();
        // A count of zero leaves propertys empty and ends the payload.
        ushort __propertys_size = reader.Read_ushort();
        propertys = new List<property_list>();
        for (int i=0; i<__propertys_size; i++){
            property_list __item = new property_list();
            __item.fromBinary(reader);
            propertys.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(id);
        ushort __propertys_size = (ushort)propertys.Count;
        writer.write_short(__propertys_size);
        for (int i=0; i<__propertys_size; i++){
            property_list __item = propertys[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
