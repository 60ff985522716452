/*
 * Serializes a single uint type_id as the whole message body.
 */
using st.net.NetBase;

public class pt_req_quick_add_pet_d225 : st.net.NetBase.Pt {
    public uint	type_id;
    public pt_req_quick_add_pet_d225()
        : base() {
        Id = 53797;
    }
    public override Pt createNew() {
        return new pt_req_quick_add_pet_d225();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // Nothing follows type_id, so the read and the write each touch only this one value.
        type_id = reader.Read_uint();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(type_id);
        return writer.data;
    }
}
