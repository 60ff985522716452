/*
 * Holds royal_box_time, a signed royal_box_astrict and a list of royal_box_list entries, encoded
 * in that order with the list as a ushort count followed by each entry's own bytes.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_royal_box_info_d168 : Pt
{
	public uint royal_box_time;
	public int royal_box_astrict;
	public List<royal_box_list> royal_box_list = new List<royal_box_list>();
	public pt_royal_box_info_d168()
    {
        Id = 53608;
    }

    public override Pt createNew()
    {
        return new pt_royal_box_info_d168();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.royal_box_time = reader.Read_uint();
		 // royal_box_astrict is the one signed field here, so it is read with Read_int rather than
		 // Read_uint.
		 this.royal_box_astrict = reader.Read_int();
        ushort royal_box_list_length = reader.Read_ushort();
        this.royal_box_list = new List<royal_box_list>();
        for (int i = 0; i < royal_box_list_length; ++i)
        {
			 // Each entry reads from the shared reader and advances it, so an entry that consumes
			 // too many or too few bytes shifts every entry after it.
			 royal_box_list royal_box_list_info = new royal_box_list();
             royal_box_list_info.fromBinary(reader);
            this.royal_box_list.Add(royal_box_list_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.royal_box_time);
		writer.write_int(this.royal_box_astrict);
        ushort royal_box_list_count = (ushort)this.royal_box_list.Count;
        writer.write_short(royal_box_list_count);
        for (int i = 0; i < royal_box_list_count; ++i)
        {
            royal_box_list royal_box_list_info = this.royal_box_list[i];
            royal_box_list_info.toBinary(writer);
        }
        return writer.data;
    }
}
