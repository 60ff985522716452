/*
 * Carries only a list of scene_arrow entries, encoded as a ushort count followed by each entry's
 * own bytes.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_scene_add_arrow_c014 : Pt
{
	public List<scene_arrow> list = new List<scene_arrow>();
	public pt_scene_add_arrow_c014()
    {
        // 49172 is 0xC014.
        Id = 49172;
    }

    public override Pt createNew()
    {
        return new pt_scene_add_arrow_c014();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
        // No field precedes this count, so it is the first value read from the buffer.
        ushort list_length = reader.Read_ushort();
        this.list = new List<scene_arrow>();
        for (int i = 0; i < list_length; ++i)
        {
			 scene_arrow list_info = new scene_arrow();
             list_info.fromBinary(reader);
            this.list.Add(list_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // With 70,000 entries the cast gives 70,000 − 65,536 = 4,464, so only the first 4,464
        // entries are written.
        ushort list_count = (ushort)this.list.Count;
        writer.write_short(list_count);
        for (int i = 0; i < list_count; ++i)
        {
            scene_arrow list_info = this.list[i];
            list_info.toBinary(writer);
        }
        return writer.data;
    }
}
