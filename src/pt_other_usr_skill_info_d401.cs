/*
 * Holds a viewed player's strength value and that player's list of skill records. They are
 * serialized as a uint, then a 16-bit count, then that many other_usr_skill entries. Each entry
 * decodes itself from the same shared reader, so the stream advances through the entries in list
 * order.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//N41查看玩家技能信息
public class pt_other_usr_skill_info_d401 : Pt
{	
	//威能值
	public uint strength_oven;
	//查看玩家的所有技能及威能信息
	public  List<other_usr_skill>  other_usr_skill = new  List<other_usr_skill> ();
	public pt_other_usr_skill_info_d401()
	{
		this.Id = 54273u;
	}
	public override Pt createNew()
    {
		return new pt_other_usr_skill_info_d401 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		strength_oven = reader.Read_uint();
		//查看玩家的所有技能及威能信息
		ushort _other_usr_skill_Length = reader.Read_ushort();
		other_usr_skill = new List<other_usr_skill>();
		for (int i = 0; i < _other_usr_skill_Length; i++)
		{
			other_usr_skill info = new other_usr_skill();
			info.fromBinary(reader);
			this.other_usr_skill.Add(info);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(strength_oven);
		//查看玩家的所有技能及威能信息
		ushort _other_usr_skill_Length = (ushort)this.other_usr_skill.Count;
		writer.write_short(_other_usr_skill_Length);
		for (int i = 0; i < _other_usr_skill_Length; i++)
		{
			other_usr_skill info = this.other_usr_skill[i];
			info.toBinary(writer);
		}
		return writer.data;			
	}
}
