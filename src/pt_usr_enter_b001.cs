/*
 * Builds and parses the enter-game request: a ulong uid then a uint key, in the same order both
 * ways.
 */
using st.net.NetBase;

/// <summary>
/// 进入游戏请求；
/// </summary>
public class pt_usr_enter_b001 : Pt
{
    public ulong uid;
    public uint key;

    public pt_usr_enter_b001()
    {
        Id = 0xB001;
    }

    public override Pt createNew()
    {
        return new pt_usr_enter_b001();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
        // The key is read only after the uid, matching toBinary's write order.
        key = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(uid);
        writer.write_int(key);
        return writer.data;
    }
}
