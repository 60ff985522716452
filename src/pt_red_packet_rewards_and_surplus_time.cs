/*
 * Holds two fixed-layout messages built only from uint fields: one with a single
 * packet_rewards_num, and one with five state and rank values. Each reads and writes its fields by
 * position, with no count or tag. The order in fromBinary and toBinary is therefore the whole
 * format.
 */
using st.net.NetBase;

public class pt_red_packet_rewards_d190 : st.net.NetBase.Pt {
    public uint	packet_rewards_num;
    public pt_red_packet_rewards_d190()
        : base() {
        Id = 53648;
    }
    public override Pt createNew() {
        return new pt_red_packet_rewards_d190();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // The whole body is this one value, so the read and the write each touch only
        // packet_rewards_num.
        packet_rewards_num = reader.Read_uint();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(packet_rewards_num);
        return writer.data;
    }
}
public class pt_red_packet_surplus_time_d189 : st.net.NetBase.Pt {
    public uint	surplus_time;
    public uint	red_packet_state;
    public uint	guild_rank;
    public uint	guild_ranklist_state;
    public uint	guild_payoff_state;
    public pt_red_packet_surplus_time_d189()
        : base() {
        Id = 53641;
    }
    public override Pt createNew() {
        return new pt_red_packet_surplus_time_d189();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        // Five uints are read in this exact order, so inserting a field anywhere shifts every
        // value after it.
        surplus_time = reader.Read_uint();
        red_packet_state = reader.Read_uint();
        guild_rank = reader.Read_uint();
        guild_ranklist_state = reader.Read_uint();
        guild_payoff_state = reader.Read_uint();
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        // The writes mirror the read order above, field by field.
        writer.write_int(surplus_time);
        writer.write_int(red_packet_state);
        writer.write_int(guild_rank);
        writer.write_int(guild_ranklist_state);
        writer.write_int(guild_payoff_state);
        return writer.data;
    }
}
