using UnityEngine;
using st.net.NetBase;
namespace st.net.NetBase
{	
	//通用的json型结构
	public class normal_info 
	{
		public int type;//类型
		public string data;//数据
	public normal_info ()
	{
	}
	//解码 
	public void fromBinary(ByteReader reader)
	{
		type = reader.Read_int();//类型
		// data is a length-prefixed string that follows type; no other framing separates records.
		data = reader.Read_str();//数据
	}
	//编码 
	public void toBinary(ByteWriter writer)
	{
		writer.write_int(type);//类型
		writer.write_str(data);//数据
	}
	}
}
