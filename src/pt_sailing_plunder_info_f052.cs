/*
 * Holds plunder_time and a list of plunder_list entries. The encoded form is the time, a ushort
 * entry count, then each entry encoded by its own fromBinary and toBinary against the shared
 * reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_sailing_plunder_info_f052 : Pt
{
	public uint plunder_time;
	public List<plunder_list> plunder_list = new List<plunder_list>();
	public pt_sailing_plunder_info_f052()
    {
        Id = 61522;
    }

    public override Pt createNew()
    {
        return new pt_sailing_plunder_info_f052();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.plunder_time = reader.Read_uint();
        // The count read here bounds the loop, so a buffer with a count of 0 yields an empty list
        // and nothing more is read.
        ushort plunder_list_length = reader.Read_ushort();
        this.plunder_list = new List<plunder_list>();
        for (int i = 0; i < plunder_list_length; ++i)
        {
			 plunder_list plunder_list_info = new plunder_list();
             plunder_list_info.fromBinary(reader);
            this.plunder_list.Add(plunder_list_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.plunder_time);
        ushort plunder_list_count = (ushort)this.plunder_list.Count;
        writer.write_short(plunder_list_count);
        for (int i = 0; i < plunder_list_count; ++i)
        {
            plunder_list plunder_list_info = this.plunder_list[i];
            plunder_list_info.toBinary(writer);
        }
        return writer.data;
    }
}
