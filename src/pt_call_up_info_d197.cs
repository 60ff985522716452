/*
 * Carries a call-up notice (Id 0xD197): an unsigned kind, the leader's 64-bit id, the leader's
 * name string and a scene id, in that order.
 */
using st.net.NetBase;

public class pt_call_up_info_d197 : Pt
{
   public uint call_up_id;	//【类型】 uint    【描述】 0 组队副本  1 世界boss
   public ulong uid;	//【类型】 ulong    【描述】 队长角色ID
   public string name;	//【类型】 string    【描述】 队长角色昵称
   public uint sceneid;	//【类型】 uint    【描述】 场景资源ID

    public pt_call_up_info_d197()
    {
        this.Id = 53655;
    }

    public override Pt createNew()
    {
        return new pt_call_up_info_d197();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.call_up_id = this.reader.Read_uint();
        this.uid = this.reader.Read_ulong();
        // A variable-length string sits between fixed-width fields, so where sceneid begins
        // depends on how many bytes Read_str consumed.
        this.name = this.reader.Read_str();
        this.sceneid = this.reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        this.writer.write_int(this.call_up_id);
        // uid needs the 64-bit writer to stay paired with Read_ulong on the reading side.
        this.writer.write_long(this.uid);
        this.writer.write_str(this.name);
        this.writer.write_int(this.sceneid);
        return this.writer.data;
    }
}
