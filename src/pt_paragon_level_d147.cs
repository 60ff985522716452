/*
 * Carries a list of paragon_level records, encoded as a 16-bit count followed by each record.
 * Decoding builds a fresh list, so any records held before fromBinary are dropped. Records come
 * back in the same order they were written.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//N31服务端申请玩家副本信息 D147
public class pt_paragon_level_d147 : Pt
{	
	//副本数据集
	public  List<paragon_level>  paragon_level = new  List<paragon_level> ();
	public pt_paragon_level_d147()
	{
		this.Id = 53575u;
	}
	public override Pt createNew()
    {
		return new pt_paragon_level_d147 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		//副本数据集
		ushort _paragon_level_Length = reader.Read_ushort();
		paragon_level = new List<paragon_level>();
		for (int i = 0; i < _paragon_level_Length; i++)
		{
			paragon_level info = new paragon_level();
			info.fromBinary(reader);
			this.paragon_level.Add(info);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		//副本数据集
		ushort _paragon_level_Length = (ushort)this.paragon_level.Count;
		writer.write_short(_paragon_level_Length);
		for (int i = 0; i < _paragon_level_Length; i++)
		{
			paragon_level info = this.paragon_level[i];
			info.toBinary(writer);
		}
		return writer.data;			
	}
}
