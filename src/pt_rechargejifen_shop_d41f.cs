/*
 * Serializes three uint time fields, a uint my_jifen, a desc string and a list of jifen_shop
 * entries. The five scalar fields come first and the ushort-prefixed list comes last. fromBinary
 * and toBinary use the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_rechargejifen_shop_d41f : st.net.NetBase.Pt {
    public uint	start_time;
    public uint	end_time;
    public uint	close_time;
    public uint	my_jifen;
    public string	desc;
    public List<st.net.NetBase.jifen_shop> jifen_shop = new List<st.net.NetBase.jifen_shop>();
    public pt_rechargejifen_shop_d41f()
        : base() {
        Id = 54303;
    }
    public override Pt createNew() {
        return new pt_rechargejifen_shop_d41f();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        start_time = reader.Read_uint();
        end_time = reader.Read_uint();
        close_time = reader.Read_uint();
        my_jifen = reader.Read_uint();
        // desc sits between the fixed uint fields and the list count, so the count is found only
        // after the string has been consumed.
        desc = reader.Read_str();
        ushort jifen_shop_count = reader.Read_ushort();
        jifen_shop = new List<st.net.NetBase.jifen_shop>();
        for (int i = 0; i < jifen_shop_count; i++) { 
            st.net.NetBase.jifen_shop tmpjifen_shop = new st.net.NetBase.jifen_shop();
            // Each entry reads from the shared reader, so the next entry starts where this one
            // stopped.
            tmpjifen_shop.fromBinary(reader);
            jifen_shop.Add(tmpjifen_shop);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(start_time);
        writer.write_int(end_time);
        writer.write_int(close_time);
        writer.write_int(my_jifen);
        // desc has no initializer, so on a new instance that has not been read into it is null,
        // and it is written exactly as set.
        writer.write_str(desc);
        ushort jifen_shop_count = (ushort)jifen_shop.Count;
        writer.write_short(jifen_shop_count);
        for (int i = 0; i < jifen_shop_count; i++) {
            st.net.NetBase.jifen_shop tmpjifen_shop = jifen_shop[i];
            tmpjifen_shop.toBinary(writer);
        }
        return writer.data;
    }
}
