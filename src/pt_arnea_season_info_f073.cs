/*
 * Sends two arena season status codes (Id 0xF073) as unsigned 32-bit values, time_state first and
 * season_state second, read and written in that same order.
 */
using st.net.NetBase;

public class pt_arnea_season_info_f073 : Pt
{
   public uint time_state;	//【类型】 uint    【描述】 时间状态 0 开启 1 结束
   public uint season_state;	//【类型】 uint    【描述】 阶段状态 0 预赛 1半决赛 2全决赛

    public pt_arnea_season_info_f073()
    {
        this.Id = 61555;
    }

    public override Pt createNew()
    {
        return new pt_arnea_season_info_f073();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.time_state = this.reader.Read_uint();
        this.season_state = this.reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        // The uint fields are passed straight to write_int, in the same order fromBinary reads
        // them.
        this.writer.write_int(this.time_state);
        this.writer.write_int(this.season_state);
        return this.writer.data;
    }
}
