/*
 * Carries the list of successful compound results as get_success_list entries. They are encoded as
 * a 16-bit count followed by each entry, handled through the shared reader or writer.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//N31合成成功的结果d143
public class pt_ptc_item_compound_succeed_d143 : Pt
{	
	//成功列表
	public  List<get_success_list>  get_success_list = new  List<get_success_list> ();
	public pt_ptc_item_compound_succeed_d143()
	{
		this.Id = 53571u;
	}
	public override Pt createNew()
    {
		return new pt_ptc_item_compound_succeed_d143 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		//成功列表
		ushort _get_success_list_Length = reader.Read_ushort();
		// Replacing the list before the loop means entries from an earlier decode on the same
		// instance are not kept.
		get_success_list = new List<get_success_list>();
		for (int i = 0; i < _get_success_list_Length; i++)
		{
			get_success_list info = new get_success_list();
			info.fromBinary(reader);
			this.get_success_list.Add(info);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		//成功列表
		ushort _get_success_list_Length = (ushort)this.get_success_list.Count;
		writer.write_short(_get_success_list_Length);
		for (int i = 0; i < _get_success_list_Length; i++)
		{
			get_success_list info = this.get_success_list[i];
			info.toBinary(writer);
		}
		return writer.data;			
	}
}
