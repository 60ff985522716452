/*
 * Carries the turning wheel weight table as a list of turning_wheel_config_list records: a ushort
 * count, then each record serializing itself in turn.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 转轮抽奖权重查询(响应)
/// </summary>
public class pt_turning_wheel_config_d25f : Pt
{
    /// <summary>
    /// Unrelated to writer.data, which toBinary returns as the encoded bytes; this field is the
    /// record list.
    /// </summary>
    public List<turning_wheel_config_list> data = new List<turning_wheel_config_list>();

    public pt_turning_wheel_config_d25f()
    {
        Id = 0xD25F;
    }

    public override Pt createNew()
    {
        return new pt_turning_wheel_config_d25f();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort __data_size = reader.Read_ushort();
        // The list is replaced rather than appended to, so decoding twice into one instance does
        // not duplicate records.
        data = new List<turning_wheel_config_list>();
        for (int i=0; i<__data_size; i++){
            turning_wheel_config_list __item = new turning_wheel_config_list();
            __item.fromBinary(reader);
            data.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort __data_size = (ushort)data.Count;
        writer.write_short(__data_size);
        for (int i=0; i<__data_size; i++){
            turning_wheel_config_list __item = data[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
