/*
 * Holds the inspire purchase count buy_times as a single uint, which is the entire payload read by
 * fromBinary and written by toBinary.
 */
using st.net.NetBase;

/// <summary>
/// 更新家族公会boss玩家鼓舞次数(响应)
/// </summary>
public class pt_update_guild_inspire_times_c104 : Pt
{
    public uint buy_times;

    public pt_update_guild_inspire_times_c104()
    {
        Id = 0xC104;
    }

    public override Pt createNew()
    {
        return new pt_update_guild_inspire_times_c104();
    }

    public override void fromBinary(byte[] binary)
    {
        // Replaces the inherited reader field on each call.
        reader = new ByteReader(binary);
        buy_times = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(buy_times);
        return writer.data;
    }
}
