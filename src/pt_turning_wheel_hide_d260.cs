/*
 * Carries the turning wheel activity window as start_time and end_time uints; the layout matches
 * the treasure activity time message, and only the Id differs.
 */
using st.net.NetBase;

/// <summary>
/// 转轮抽奖活动时间(响应)
/// </summary>
public class pt_turning_wheel_hide_d260 : Pt
{
    public uint start_time;
    public uint end_time;

    public pt_turning_wheel_hide_d260()
    {
        Id = 0xD260;
    }

    public override Pt createNew()
    {
        return new pt_turning_wheel_hide_d260();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Read in the order toBinary writes them: start before end.
        start_time = reader.Read_uint();
        end_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(start_time);
        writer.write_int(end_time);
        return writer.data;
    }
}
