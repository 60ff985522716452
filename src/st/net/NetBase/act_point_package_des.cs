/*
 * Serializes a named package (id and name) and its count-prefixed list of
 * act_point_package_box_des boxes. Each box reads and writes its own fields and nested lists on
 * the same reader or writer, so this type only frames the count.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class act_point_package_des
	{
		public uint id;
		public string name;
		public List<act_point_package_box_des> box_list = new List<act_point_package_box_des>();
		public act_point_package_des()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			id = reader.Read_uint();
			name = reader.Read_str();
			var box_list_size = reader.Read_ushort();
			this.box_list = new List<act_point_package_box_des>();
			for(int index=0; index < box_list_size; index++)
			{
				act_point_package_box_des item = new act_point_package_box_des();
				item.fromBinary(reader);
				this.box_list.Add(item);
			}
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(id);
			writer.write_str(name);
			// A null box_list throws here when Count is accessed; fromBinary always leaves a
			// non-null list.
			ushort box_list_size = (ushort)box_list.Count;
			writer.write_short(box_list_size);
			for(int index = 0; index < box_list_size; index++)
			{
				act_point_package_box_des item = box_list[index];
				item.toBinary(writer);
			}
		}
	}
}
