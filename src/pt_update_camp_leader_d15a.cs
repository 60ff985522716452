/*
 * Holds one uint, camp_leader_id, as the whole payload; fromBinary reads it and toBinary writes it
 * back.
 */
using st.net.NetBase;

/// <summary>
/// 阵营leader信息(响应)
/// </summary>
public class pt_update_camp_leader_d15a : Pt
{
    public uint camp_leader_id;

    public pt_update_camp_leader_d15a()
    {
        Id = 0xD15A;
    }

    public override Pt createNew()
    {
        return new pt_update_camp_leader_d15a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Nothing follows this value, so it is the payload's only field.
        camp_leader_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(camp_leader_id);
        return writer.data;
    }
}
