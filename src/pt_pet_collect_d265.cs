/*
 * Carries the pet collection list as a 16-bit count followed by pet_coll_info entries. Each entry
 * reads and writes its own fields on the reader or writer passed in.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//N31请求宠物收藏库数据 D265
public class pt_pet_collect_d265 : Pt
{	
	//宠物收藏数据
	public  List<pet_coll_info>  pet_collect_list = new  List<pet_coll_info> ();
	public pt_pet_collect_d265()
	{
		this.Id = 53861u;
	}
	public override Pt createNew()
    {
		return new pt_pet_collect_d265 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		//宠物收藏数据
		ushort _pet_collect_list_Length = reader.Read_ushort();
		// A new list is made on each decode, so calling fromBinary twice on one instance keeps
		// only the second payload's entries.
		pet_collect_list = new List<pet_coll_info>();
		for (int i = 0; i < _pet_collect_list_Length; i++)
		{
			pet_coll_info info = new pet_coll_info();
			info.fromBinary(reader);
			this.pet_collect_list.Add(info);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		//宠物收藏数据
		ushort _pet_collect_list_Length = (ushort)this.pet_collect_list.Count;
		writer.write_short(_pet_collect_list_Length);
		for (int i = 0; i < _pet_collect_list_Length; i++)
		{
			pet_coll_info info = this.pet_collect_list[i];
			info.toBinary(writer);
		}
		return writer.data;			
	}
}
