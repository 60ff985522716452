/*
 * Carries a start time, an end time, a text description and a list of return_investment_des
 * entries, and converts them to and from a byte array. fromBinary reads the fields in the same
 * order that toBinary writes them. The list is sent as a ushort count followed by each entry's own
 * encoding, so the two methods must change together.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_return_investment_info_f064 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;
	public List<return_investment_des> datas = new List<return_investment_des>();
	public pt_return_investment_info_f064()
    {
        // 61540 is 0xF064, the suffix in the class name.
        Id = 61540;
    }

    public override Pt createNew()
    {
        return new pt_return_investment_info_f064();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.startTime = reader.Read_uint();
		 this.endTime = reader.Read_uint();
		 this.desc = reader.Read_str();
        ushort datas_length = reader.Read_ushort();
        this.datas = new List<return_investment_des>();
        for (int i = 0; i < datas_length; ++i)
        {
			 return_investment_des datas_info = new return_investment_des();
             datas_info.fromBinary(reader);
            this.datas.Add(datas_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.startTime);
		writer.write_int(this.endTime);
		writer.write_str(this.desc);
        ushort datas_count = (ushort)this.datas.Count;
        writer.write_short(datas_count);
        for (int i = 0; i < datas_count; ++i)
        {
            return_investment_des datas_info = this.datas[i];
            datas_info.toBinary(writer);
        }
        return writer.data;
    }
}
