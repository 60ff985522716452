/*
 * Holds guard_time, guard_type and a list of guard_list entries; fromBinary and toBinary mirror
 * each other field by field.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_sailing_guard_info_f053 : Pt
{
	public uint guard_time;
	public uint guard_type;
	public List<guard_list> guard_list = new List<guard_list>();
	public pt_sailing_guard_info_f053()
    {
        // 61523 is 0xF053.
        Id = 61523;
    }

    public override Pt createNew()
    {
        return new pt_sailing_guard_info_f053();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.guard_time = reader.Read_uint();
		 this.guard_type = reader.Read_uint();
        ushort guard_list_length = reader.Read_ushort();
        this.guard_list = new List<guard_list>();
        for (int i = 0; i < guard_list_length; ++i)
        {
			 guard_list guard_list_info = new guard_list();
             guard_list_info.fromBinary(reader);
            this.guard_list.Add(guard_list_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.guard_time);
		writer.write_int(this.guard_type);
        // The count is cast to ushort before writing, so it wraps above 65,535, and the loop then
        // writes only that many entries, matching what fromBinary will read back.
        ushort guard_list_count = (ushort)this.guard_list.Count;
        writer.write_short(guard_list_count);
        for (int i = 0; i < guard_list_count; ++i)
        {
            guard_list guard_list_info = this.guard_list[i];
            guard_list_info.toBinary(writer);
        }
        return writer.data;
    }
}
