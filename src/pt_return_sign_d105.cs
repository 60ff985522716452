/*
 * Holds two unsigned values and a list of unsigned numbers, encoded as the two values, a ushort
 * count, then one uint per entry.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_return_sign_d105 : Pt
{
	public uint signe_state;
	public uint sign_dates;
	public List<uint> fetched_list = new List<uint>();
	public pt_return_sign_d105()
    {
        Id = 53509;
    }

    public override Pt createNew()
    {
        return new pt_return_sign_d105();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.signe_state = reader.Read_uint();
		 this.sign_dates = reader.Read_uint();
        ushort fetched_list_length = reader.Read_ushort();
        // A fresh list is made so entries from an earlier decode on this instance do not pile up.
        this.fetched_list = new List<uint>();
        for (int i = 0; i < fetched_list_length; ++i)
        {
			 uint fetched_list_item = reader.Read_uint();
            this.fetched_list.Add(fetched_list_item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.signe_state);
		writer.write_int(this.sign_dates);
        // The cast keeps only the low 16 bits: with 65,537 entries the count written is 1, and
        // only the first entry follows.
        ushort fetched_list_count = (ushort)this.fetched_list.Count;
        writer.write_short(fetched_list_count);
        for (int i = 0; i < fetched_list_count; ++i)
        {
            uint fetched_list_item = this.fetched_list[i];
            writer.write_int(fetched_list_item);
        }
        return writer.data;
    }
}
