/*
 * Carries the battle pet id, the following pet id, a level and an experience value as four uints.
 * They are written and read in exactly that order with no length prefix, so both methods must list
 * the fields identically.
 */
using UnityEngine;
using st.net.NetBase;
//N31获取角色宠物数据 D201
public class pt_pet_d201 : Pt
{	
	//出战宠物ID
	public uint pet_id;
	//跟随宠物ID
	public uint follow_pet_id;
	//等级
	public uint lv;
	//经验
	public uint exp;
	public pt_pet_d201()
	{
		this.Id = 53761u;
	}
	public override Pt createNew()
    {
		return new pt_pet_d201 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		pet_id = reader.Read_uint();
		follow_pet_id = reader.Read_uint();
		lv = reader.Read_uint();
		exp = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(pet_id);
		writer.write_int(follow_pet_id);
		writer.write_int(lv);
		writer.write_int(exp);
		return writer.data;			
	}
}
