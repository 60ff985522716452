/*
 * Holds one character's summary and reads or writes it on a reader or writer supplied by the
 * caller, so it is decoded inside an enclosing message rather than from its own byte array. The
 * field order is fixed: id, name, three uints, a 16-bit count of equipment entries, then six
 * uints. Both methods must keep that order.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
namespace st.net.NetBase
{	
	//创建角色信息
	public class create_usr_info 
	{
		public ulong id;//角色ID
		public string name;//名称
		public uint level;//等级
		public uint prof;//职业
		public uint camp;//阵营
		public List<equip_id_list> equip_id_list = new List<equip_id_list> ();//穿戴的装备id
		public uint last_login_time;//最近登录时间
		public uint model_clothes;//模型Id
		public uint paragon_level;//通关副本进度
		public uint vip_lev;//角色的vip等级
		public uint create_time;//角色创建时间,0代表服务器中用老数据补的建角时间
		public uint sum_star;//角色通关副本的总星数，为0代表通关的章节数据是补删档前的
	public create_usr_info ()
	{
	}
	//解码 
	public void fromBinary(ByteReader reader)
	{
		id = reader.Read_ulong();//角色ID
		name = reader.Read_str();//名称
		level = reader.Read_uint();//等级
		prof = reader.Read_uint();//职业
		camp = reader.Read_uint();//阵营
		// The equipment list sits between camp and last_login_time, so each later field is read
		// only after every equip_id_list entry has consumed its bytes from the shared reader.
		ushort equip_id_list_Length = reader.Read_ushort();
		equip_id_list = new List<equip_id_list>();
		for (int i = 0; i < equip_id_list_Length; i++) {
			equip_id_list info = new equip_id_list();
			info.fromBinary(reader);
			this.equip_id_list.Add(info);
		}//穿戴的装备id
		last_login_time = reader.Read_uint();//最近登录时间
		model_clothes = reader.Read_uint();//模型Id
		paragon_level = reader.Read_uint();//通关副本进度
		vip_lev = reader.Read_uint();//角色的vip等级
		create_time = reader.Read_uint();//角色创建时间,0代表服务器中用老数据补的建角时间
		sum_star = reader.Read_uint();//角色通关副本的总星数，为0代表通关的章节数据是补删档前的
	}
	//编码 
	public void toBinary(ByteWriter writer)
	{
		writer.write_long(id);//角色ID
		writer.write_str(name);//名称
		writer.write_int(level);//等级
		writer.write_int(prof);//职业
		writer.write_int(camp);//阵营
		// The 16-bit count written here matches the number of entries the loop writes only while
		// the list holds at most 65535 entries.
		ushort equip_id_list_Length = (ushort)this.equip_id_list.Count;
		writer.write_short(equip_id_list_Length);
		for (int i = 0; i < equip_id_list_Length; i++) {
			equip_id_list info = this.equip_id_list[i];
			info.toBinary(writer);
		}//穿戴的装备id
		writer.write_int(last_login_time);//最近登录时间
		writer.write_int(model_clothes);//模型Id
		writer.write_int(this.paragon_level);//通关副本进度
		writer.write_int(vip_lev);//角色的vip等级
		writer.write_int(create_time);//角色创建时间,0代表服务器中用老数据补的建角时间
		writer.write_int(sum_star);//角色通关副本的总星数，为0代表通关的章节数据是补删档前的
	}
	}
}
