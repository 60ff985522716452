/*
 * Message 54032 packs eight unsigned header values, then three count-prefixed lists of unsigned
 * property values (one per item slot), then a cost and price pair for each of the three slots.
 * toBinary writes exactly the order that fromBinary reads, and neither method checks the values.
 * Because the three lists vary in length, every field after item1_property sits at an offset that
 * depends on the list sizes. A field therefore cannot be moved or inserted in one method without
 * the same change in the other.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 合成信息 54032
public class pt_compose_info_d310 : st.net.NetBase.Pt
{
	public uint action;
	public uint new_equip_id;
	public uint free_time;
	public uint refresh_time;
	public uint refresh_num;
	public uint item1;
	public uint item2;
	public uint item3;
	public List<uint> item1_property = new List<uint>();
	public List<uint> item2_property = new List<uint>();
	public List<uint> item3_property = new List<uint>();
	public uint item1_cost;
	public uint item1_price;
	public uint item2_cost;
	public uint item2_price;
	public uint item3_cost;
	public uint item3_price;
	public pt_compose_info_d310()
	{
		Id = 54032; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_compose_info_d310();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		action = reader.Read_uint();
		new_equip_id = reader.Read_uint();
		free_time = reader.Read_uint();
		refresh_time = reader.Read_uint();
		refresh_num = reader.Read_uint();
		item1 = reader.Read_uint();
		item2 = reader.Read_uint();
		item3 = reader.Read_uint();
		// Each property list is a ushort count followed by that many uint values. A count of 0
		// gives an empty list, and reading moves straight on to the next count.
		ushort item1_propertyLen = reader.Read_ushort();
		item1_property = new List<uint>();
		for (int i = 0; i < item1_propertyLen; ++i)
		{
			uint val = reader.Read_uint();
			item1_property.Add(val);
		}
		ushort item2_propertyLen = reader.Read_ushort();
		item2_property = new List<uint>();
		for (int i = 0; i < item2_propertyLen; ++i)
		{
			uint val = reader.Read_uint();
			item2_property.Add(val);
		}
		ushort item3_propertyLen = reader.Read_ushort();
		item3_property = new List<uint>();
		for (int i = 0; i < item3_propertyLen; ++i)
		{
			uint val = reader.Read_uint();
			item3_property.Add(val);
		}
		// Cost and price come after all three lists and are grouped by slot: item1_cost and
		// item1_price, then slot 2, then slot 3.
		item1_cost = reader.Read_uint();
		item1_price = reader.Read_uint();
		item2_cost = reader.Read_uint();
		item2_price = reader.Read_uint();
		item3_cost = reader.Read_uint();
		item3_price = reader.Read_uint();
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(action);
		writer.write_int(new_equip_id);
		writer.write_int(free_time);
		writer.write_int(refresh_time);
		writer.write_int(refresh_num);
		writer.write_int(item1);
		writer.write_int(item2);
		writer.write_int(item3);
		// The count is cast to ushort. In C#'s default unchecked context, a list of 70000 values
		// would write a count of 4464, and the loop, bounded by that same variable, would emit
		// only the first 4464 values, so the count and the data still agree.
		ushort item1_propertyLen = (ushort)item1_property.Count;
		writer.write_short(item1_propertyLen);
		for (int i = 0; i < item1_propertyLen; ++i)
		{
			uint val = item1_property[i];
			writer.write_int(val);
		}
		ushort item2_propertyLen = (ushort)item2_property.Count;
		writer.write_short(item2_propertyLen);
		for (int i = 0; i < item2_propertyLen; ++i)
		{
			uint val = item2_property[i];
			writer.write_int(val);
		}
		ushort item3_propertyLen = (ushort)item3_property.Count;
		writer.write_short(item3_propertyLen);
		for (int i = 0; i < item3_propertyLen; ++i)
		{
			uint val = item3_property[i];
			writer.write_int(val);
		}
		// These six values must follow the third list's last value so that they line up with
		// fromBinary.
		writer.write_int(item1_cost);
		writer.write_int(item1_price);
		writer.write_int(item2_cost);
		writer.write_int(item2_price);
		writer.write_int(item3_cost);
		writer.write_int(item3_price);
		return writer.data;
	}
}
