/*
 * Carries a pet's growth data: its id, a combat power value and four property/value pairs. The
 * layout is fixed at ten uints with no count, so each pair always occupies the same position, and
 * any unused slot still takes its place in the stream.
 */
using UnityEngine;
using st.net.NetBase;
//N31下发宠物成长属性 D23C
public class pt_pet_grow_prop_d23c : Pt
{	
	//宠物id
	public uint petid;
	//战力
	public uint fighting;
	//属性1
	public uint prop1;
	//数值1
	public uint value1;
	//属性2
	public uint prop2;
	//数值2
	public uint value2;
	//属性3
	public uint prop3;
	//数值3
	public uint value3;
	//属性4
	public uint prop4;
	//数值4
	public uint value4;
	public pt_pet_grow_prop_d23c()
	{
		this.Id = 53820u;
	}
	public override Pt createNew()
    {
		return new pt_pet_grow_prop_d23c ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		petid = reader.Read_uint();
		fighting = reader.Read_uint();
		// Each prop field comes just before its value field, so prop1 and value1 form one pair.
		// Reordering these reads would misalign the pairs against toBinary.
		prop1 = reader.Read_uint();
		value1 = reader.Read_uint();
		prop2 = reader.Read_uint();
		value2 = reader.Read_uint();
		prop3 = reader.Read_uint();
		value3 = reader.Read_uint();
		prop4 = reader.Read_uint();
		value4 = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(petid);
		writer.write_int(fighting);
		writer.write_int(prop1);
		writer.write_int(value1);
		writer.write_int(prop2);
		writer.write_int(value2);
		writer.write_int(prop3);
		writer.write_int(value3);
		writer.write_int(prop4);
		writer.write_int(value4);
		return writer.data;			
	}
}
