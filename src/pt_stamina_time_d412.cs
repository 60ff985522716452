/*
 * Wraps one uint, stamina_data, as a message: fromBinary reads it from the given bytes, and
 * toBinary writes it with a new ByteWriter and returns that writer's data.
 */
using st.net.NetBase;

public class pt_stamina_time_d412 : Pt
{
    public uint stamina_data;
    public pt_stamina_time_d412()
    {
        this.Id = 54290;
    }

    public override Pt createNew()
    {
        return new pt_stamina_time_d412();
    }
    /// <summary>
    /// 服务器序列化
    /// </summary>
    /// <param name="binary">参数</param>
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        stamina_data = reader.Read_uint();
    }

    /// <summary>
    /// 客户端序列化
    /// </summary>
    /// <returns></returns>
    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(stamina_data);
        return writer.data;
    }
}
