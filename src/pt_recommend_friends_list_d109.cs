/*
 * Serializes a message whose only content is a list of relation_info entries, preceded on the wire
 * by a ushort count.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_recommend_friends_list_d109 : st.net.NetBase.Pt {
    public List<st.net.NetBase.relation_info> relation_info = new List<st.net.NetBase.relation_info>();
    public pt_recommend_friends_list_d109()
        : base() {
        Id = 53513;
    }
    public override Pt createNew() {
        return new pt_recommend_friends_list_d109();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // With a count of 0 the loop does not run, and the message decodes to an empty list.
        ushort relation_info_count = reader.Read_ushort();
        relation_info = new List<st.net.NetBase.relation_info>();
        for (int i = 0; i < relation_info_count; i++) { 
            st.net.NetBase.relation_info tmprelation_info = new st.net.NetBase.relation_info();
            tmprelation_info.fromBinary(reader);
            relation_info.Add(tmprelation_info);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        // The field starts as an empty list, so a new instance serializes to just a zero count.
        // Setting the field to null makes Count throw here.
        ushort relation_info_count = (ushort)relation_info.Count;
        writer.write_short(relation_info_count);
        for (int i = 0; i < relation_info_count; i++) {
            st.net.NetBase.relation_info tmprelation_info = relation_info[i];
            tmprelation_info.toBinary(writer);
        }
        return writer.data;
    }
}
