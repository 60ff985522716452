/*
 * Encodes a single ulong uid as the whole message body, read with Read_ulong and written with
 * write_long.
 */
using st.net.NetBase;

public class pt_req_delete_usr_a008 : st.net.NetBase.Pt {
    public ulong	uid;
    public pt_req_delete_usr_a008()
        : base() {
        Id = 40968;
    }
    public override Pt createNew() {
        return new pt_req_delete_usr_a008();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // No other field follows uid.
        uid = reader.Read_ulong();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_long(uid);
        return writer.data;
    }
}
