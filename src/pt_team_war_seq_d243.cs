/*
 * Holds one uint, war_id, as the whole payload of message 0xD243; fromBinary reads it and toBinary
 * writes it back in the same single slot.
 */
using st.net.NetBase;

public class pt_team_war_seq_d243 : Pt
{
    public uint war_id;

    public pt_team_war_seq_d243()
    {
        Id = 0xD243;
    }

    public override Pt createNew()
    {
        return new pt_team_war_seq_d243();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        war_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(war_id);
        return writer.data;
    }
}
