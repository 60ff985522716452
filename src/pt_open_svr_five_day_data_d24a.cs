/*
 * Carries the five-day fund activity state and converts it to and from bytes: a rank position, a
 * gift slot, a claim status and a list of per-entry records. fromBinary and toBinary use the same
 * order: three ints, a 16-bit count, then each five_act_info. The two methods must therefore
 * change together.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//N31获取五天基金形象活动数据,返回 53834 pt_open_svr_five_day_data_d24a
public class pt_open_svr_five_day_data_d24a : Pt
{	
	//榜上名次
	public int sort;
	//礼包位置
	public int rank;
	//领取状态,兼容N41通知所需参数(0未购买，1已购买，2已命中）
	public int prize_stat;
	//<五日基金具体数据>
   	public List<five_act_info>  datas = new List<five_act_info> ();
	public pt_open_svr_five_day_data_d24a()
	{
		this.Id = 53834u;
	}
	public override Pt createNew()
    {
		return new pt_open_svr_five_day_data_d24a ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		sort = reader.Read_int();
		rank = reader.Read_int();
		prize_stat = reader.Read_int();
		ushort _datas_Length = reader.Read_ushort();
		// Each decode replaces the list rather than appending to it, so entries from an earlier
		// fromBinary call on this instance are dropped.
		datas = new List<five_act_info>();
		for (int i = 0; i < _datas_Length; i++)
		{
			five_act_info info = new five_act_info();
			info.fromBinary(reader);
			this.datas.Add(info);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(sort);
		writer.write_int(rank);
		writer.write_int(prize_stat);
		ushort _datas_Length = (ushort)this.datas.Count;
		writer.write_short(_datas_Length);
		for (int i = 0; i < _datas_Length; i++)
		{
			five_act_info info = this.datas[i];
			info.toBinary(writer);
		}
		return writer.data;			
	}
}
