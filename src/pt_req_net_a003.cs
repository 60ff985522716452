/*
 * Serializes a ulong uid followed by a uint phone_type.
 */
using st.net.NetBase;

public class pt_req_net_a003 : st.net.NetBase.Pt {
    public ulong	uid;
    public uint	phone_type;
    public pt_req_net_a003()
        : base() {
        Id = 40963;
    }
    public override Pt createNew() {
        return new pt_req_net_a003();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // uid comes before phone_type on the wire, and the two reads use different methods, so
        // their order cannot be swapped.
        uid = reader.Read_ulong();
        phone_type = reader.Read_uint();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_long(uid);
        writer.write_int(phone_type);
        return writer.data;
    }
}
