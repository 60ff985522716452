/*
 * Carries a single list of scene_branching_info entries. The field and its element type share a
 * name, so scene_branching_info means the field after this. and the type in new expressions and
 * declarations.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_scene_branching_info_d145 : Pt
{
	public List<scene_branching_info> scene_branching_info = new List<scene_branching_info>();
	public pt_scene_branching_info_d145()
    {
        // 53573 is 0xD145.
        Id = 53573;
    }

    public override Pt createNew()
    {
        return new pt_scene_branching_info_d145();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
        // Nothing comes before this count, so the whole buffer is the count plus the entries.
        ushort scene_branching_info_length = reader.Read_ushort();
        this.scene_branching_info = new List<scene_branching_info>();
        for (int i = 0; i < scene_branching_info_length; ++i)
        {
			 scene_branching_info scene_branching_info_info = new scene_branching_info();
             scene_branching_info_info.fromBinary(reader);
            this.scene_branching_info.Add(scene_branching_info_info);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort scene_branching_info_count = (ushort)this.scene_branching_info.Count;
        writer.write_short(scene_branching_info_count);
        for (int i = 0; i < scene_branching_info_count; ++i)
        {
            scene_branching_info scene_branching_info_info = this.scene_branching_info[i];
            // Each entry appends its bytes to the same writer in list order.
            scene_branching_info_info.toBinary(writer);
        }
        return writer.data;
    }
}
