/*
 * Carries a byte sort and a signed reward for message 0xE11D.
 */
using st.net.NetBase;

/// <summary>
/// 充值活动列表(响应)
/// </summary>
public class pt_update_charge_active_e11d : Pt
{
    /// <summary>
    /// Declared before sort, but sort comes first on the wire; when editing, keep the methods'
    /// order rather than the field order.
    /// </summary>
    public int reward;
    public byte sort;

    public pt_update_charge_active_e11d()
    {
        Id = 0xE11D;
    }

    public override Pt createNew()
    {
        return new pt_update_charge_active_e11d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        sort = reader.Read_byte();
        reward = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_byte(sort);
        writer.write_int(reward);
        return writer.data;
    }
}
