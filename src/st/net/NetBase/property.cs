using UnityEngine;
using st.net.NetBase;
namespace st.net.NetBase
{	
	//玩家货币
	public class property 
	{
		public uint sort;//排序
		public uint type;//货币类型
		public uint data;//数量
	public property ()
	{
	}
	//解码 
	public void fromBinary(ByteReader reader)
	{
		// Three uints in the order sort, type, data; changing it breaks every list embedding this
		// record.
		sort = reader.Read_uint();//排序
		type = reader.Read_uint();//货币类型
		data = reader.Read_uint();//数量
	}
	//编码 
	public void toBinary(ByteWriter writer)
	{
		writer.write_int(sort);//排序
		writer.write_int(type);//货币类型
		writer.write_int(data);//数量
	}
	}
}
