/*
 * Holds an oid and a list of drop_des entries, encoded as the oid, a ushort count, then each
 * entry's own bytes.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_scene_drop_c011 : Pt
{
	/// <summary>
	/// Unlike the 64-bit oid in pt_scene_dec_c003, this oid is a uint and is read with Read_uint.
	/// </summary>
	public uint oid;
	public List<drop_des> drop_list = new List<drop_des>();
	public pt_scene_drop_c011()
    {
        Id = 49169;
    }

    public override Pt createNew()
    {
        return new pt_scene_drop_c011();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.oid = reader.Read_uint();
        ushort drop_list_length = reader.Read_ushort();
        this.drop_list = new List<drop_des>();
        for (int i = 0; i < drop_list_length; ++i)
        {
			 drop_des drop_list_info = new drop_des();
             // Each drop_des reads from the same reader, so the entries must be decoded in order.
             drop_list_info.fromBinary(reader);
            this.drop_list.Add(drop_list_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.oid);
        ushort drop_list_count = (ushort)this.drop_list.Count;
        writer.write_short(drop_list_count);
        for (int i = 0; i < drop_list_count; ++i)
        {
            drop_des drop_list_info = this.drop_list[i];
            drop_list_info.toBinary(writer);
        }
        return writer.data;
    }
}
