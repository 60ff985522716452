/*
 * Holds ten scalar fields and a list of sailing_record entries, encoded in declaration order:
 * seven uints, the guard_name string, two more uints, then a ushort count and each record's own
 * bytes. fromBinary is the exact mirror of toBinary. Adding or moving a field means changing both
 * methods and breaks reading bytes encoded in the old layout.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_sailing_info_f051 : Pt
{
	public uint type;
	public uint status;
	public uint sailing_time;
	public uint buy_times;
	public uint has_be_plunder;
	public uint inspire;
	public uint succ_guard_time;
	public string guard_name;
	public uint guard_head;
	public uint end_time;
	public List<sailing_record> sailing_records = new List<sailing_record>();
	public pt_sailing_info_f051()
    {
        Id = 61521;
    }

    public override Pt createNew()
    {
        return new pt_sailing_info_f051();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.type = reader.Read_uint();
		 this.status = reader.Read_uint();
		 this.sailing_time = reader.Read_uint();
		 this.buy_times = reader.Read_uint();
		 this.has_be_plunder = reader.Read_uint();
		 this.inspire = reader.Read_uint();
		 this.succ_guard_time = reader.Read_uint();
		 // guard_name is the only variable-length scalar here, so the offset of every field after
		 // it depends on its length.
		 this.guard_name = reader.Read_str();
		 this.guard_head = reader.Read_uint();
		 this.end_time = reader.Read_uint();
        ushort sailing_records_length = reader.Read_ushort();
        // A new list is made so that repeated decoding does not append to earlier records.
        this.sailing_records = new List<sailing_record>();
        for (int i = 0; i < sailing_records_length; ++i)
        {
			 sailing_record sailing_records_info = new sailing_record();
             sailing_records_info.fromBinary(reader);
            this.sailing_records.Add(sailing_records_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.type);
		writer.write_int(this.status);
		writer.write_int(this.sailing_time);
		writer.write_int(this.buy_times);
		writer.write_int(this.has_be_plunder);
		writer.write_int(this.inspire);
		writer.write_int(this.succ_guard_time);
		writer.write_str(this.guard_name);
		writer.write_int(this.guard_head);
		writer.write_int(this.end_time);
        ushort sailing_records_count = (ushort)this.sailing_records.Count;
        writer.write_short(sailing_records_count);
        for (int i = 0; i < sailing_records_count; ++i)
        {
            sailing_record sailing_records_info = this.sailing_records[i];
            // Each record writes into the shared writer after end_time and the count.
            sailing_records_info.toBinary(writer);
        }
        return writer.data;
    }
}
