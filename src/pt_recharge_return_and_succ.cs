/*
 * Two fixed-layout messages with no lists: one carries two uint amounts, the other a single signed
 * int id. Each toBinary writes its fields in the same order its fromBinary reads them.
 */
using st.net.NetBase;

public class pt_recharge_return_f129 : st.net.NetBase.Pt {
    public uint	recharge_money;
    public uint	return_coin;
    public pt_recharge_return_f129()
        : base() {
        Id = 61737;
    }
    public override Pt createNew() {
        return new pt_recharge_return_f129();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // recharge_money comes before return_coin on the wire, so swapping either the reads or the
        // writes would exchange the two values.
        recharge_money = reader.Read_uint();
        return_coin = reader.Read_uint();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(recharge_money);
        writer.write_int(return_coin);
        return writer.data;
    }
}
public class pt_recharge_succ_d232 : st.net.NetBase.Pt {
    public int	recharge_id;
    public pt_recharge_succ_d232()
        : base() {
        Id = 53810;
    }
    public override Pt createNew() {
        return new pt_recharge_succ_d232();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // Unlike the unsigned fields in the other messages, recharge_id is read and written as a
        // signed int.
        recharge_id = reader.Read_int();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(recharge_id);
        return writer.data;
    }
}
