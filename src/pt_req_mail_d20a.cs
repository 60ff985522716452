/*
 * Serializes a message carrying mails, a list of mail_list entries behind a ushort count.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_req_mail_d20a : st.net.NetBase.Pt {
    public List<st.net.NetBase.mail_list> mails = new List<st.net.NetBase.mail_list>();
    public pt_req_mail_d20a()
        : base() {
        Id = 53770;
    }
    public override Pt createNew() {
        return new pt_req_mail_d20a();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        ushort mails_count = reader.Read_ushort();
        // The old list is replaced rather than cleared, so a caller still holding the previous
        // list keeps its contents.
        mails = new List<st.net.NetBase.mail_list>();
        for (int i = 0; i < mails_count; i++) { 
            st.net.NetBase.mail_list tmpmails = new st.net.NetBase.mail_list();
            tmpmails.fromBinary(reader);
            mails.Add(tmpmails);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        ushort mails_count = (ushort)mails.Count;
        writer.write_short(mails_count);
        for (int i = 0; i < mails_count; i++) {
            st.net.NetBase.mail_list tmpmails = mails[i];
            // Each mail_list writes itself into the shared writer right after the previous entry.
            tmpmails.toBinary(writer);
        }
        return writer.data;
    }
}
