/*
 * Serializes two uints, etype then create_type, in a fixed order with no length prefix.
 */
using st.net.NetBase;

public class pt_req_entourage_create_model_f03b : st.net.NetBase.Pt {
    public uint	etype;
    public uint	create_type;
    public pt_req_entourage_create_model_f03b()
        : base() {
        Id = 61499;
    }
    public override Pt createNew() {
        return new pt_req_entourage_create_model_f03b();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // etype must be read first to match toBinary; swapping these two lines would exchange the
        // values.
        etype = reader.Read_uint();
        create_type = reader.Read_uint();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(etype);
        writer.write_int(create_type);
        return writer.data;
    }
}
