/*
 * Decodes and encodes the treasure activity window as two uints, start_time then end_time, in the
 * same order both ways.
 */
using st.net.NetBase;

/// <summary>
/// 夺宝奇兵活动时间(响应)
/// </summary>
public class pt_treasure_activity_time_d404 : Pt
{
    public uint start_time;
    public uint end_time;

    public pt_treasure_activity_time_d404()
    {
        Id = 0xD404;
    }

    public override Pt createNew()
    {
        return new pt_treasure_activity_time_d404();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        start_time = reader.Read_uint();
        end_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Swapping these two writes would make a decoder read the end time as the start.
        writer.write_int(start_time);
        writer.write_int(end_time);
        return writer.data;
    }
}
