/*
 * Carries a ulong uid and a signed camp value, with uid first in both fromBinary and toBinary.
 */
using st.net.NetBase;

/// <summary>
/// 阵营信息(响应)
/// </summary>
public class pt_update_camp_d21d : Pt
{
    public ulong uid;
    public int camp;

    public pt_update_camp_d21d()
    {
        Id = 0xD21D;
    }

    public override Pt createNew()
    {
        return new pt_update_camp_d21d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
        // camp is a signed int, so it uses Read_int and write_int rather than the uint calls used
        // for most fields in these messages.
        camp = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(uid);
        writer.write_int(camp);
        return writer.data;
    }
}
