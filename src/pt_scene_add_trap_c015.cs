/*
 * Uses the same layout as the arrow message but with scene_trap entries: a ushort count, then each
 * trap decodes itself from the shared reader and encodes itself into the shared writer.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_scene_add_trap_c015 : Pt
{
	public List<scene_trap> list = new List<scene_trap>();
	public pt_scene_add_trap_c015()
    {
        Id = 49173;
    }

    public override Pt createNew()
    {
        return new pt_scene_add_trap_c015();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
        ushort list_length = reader.Read_ushort();
        // Assigning a new list discards whatever the field held before, including the empty list
        // from the initializer.
        this.list = new List<scene_trap>();
        for (int i = 0; i < list_length; ++i)
        {
			 scene_trap list_info = new scene_trap();
             list_info.fromBinary(reader);
            this.list.Add(list_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort list_count = (ushort)this.list.Count;
        writer.write_short(list_count);
        for (int i = 0; i < list_count; ++i)
        {
            scene_trap list_info = this.list[i];
            list_info.toBinary(writer);
        }
        return writer.data;
    }
}
