/*
 * Holds the formation team queues (Id 0xD179) as one list of atlas_team_list entries, sent as a
 * 16-bit count followed by each entry's own encoding. Nothing here checks queue_type; entries pass
 * through exactly as read.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_atlas_team_info_d179 : Pt
{
   public List<atlas_team_list> atlas_team_list = new List<atlas_team_list>();	//【类型】 List<atlas_team_list>   【描述】 queue_type 5002 : 法阵阵型队列
                                                                                    //5003 : 祝福阵型队列

    public pt_atlas_team_info_d179()
    {
        // 53625 is 0xD179, which matches the suffix in the class name.
        this.Id = 53625;
    }

    public override Pt createNew()
    {
        return new pt_atlas_team_info_d179();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        ushort atlas_team_list_len = this.reader.Read_ushort();
        // The field has the same name as its element type. In new List<atlas_team_list>() and new
        // atlas_team_list(), only a type can appear, so these still name the class.
        this.atlas_team_list = new List<atlas_team_list>();
        for (int len_atlas_team_list = 0; len_atlas_team_list < atlas_team_list_len; len_atlas_team_list++)
        {
            atlas_team_list atlas_team_list_item = new atlas_team_list();
            atlas_team_list_item.fromBinary(this.reader);
            this.atlas_team_list.Add(atlas_team_list_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        ushort atlas_team_list_len = (ushort)this.atlas_team_list.Count;
        // Writes the count as 16 bits. Entries beyond 65535 cannot be represented.
        this.writer.write_short(atlas_team_list_len);
        for (int i_atlas_team_list = 0; i_atlas_team_list < atlas_team_list_len; i_atlas_team_list++)
        {
            atlas_team_list atlas_team_list_item = this.atlas_team_list[i_atlas_team_list];
            atlas_team_list_item.toBinary(this.writer);
        }
        
        return this.writer.data;
    }
}
