/*
 * Carries one unsigned 32-bit count of killed main-force units (Id 0xD22F).
 */
using st.net.NetBase;

public class pt_camp_killed_military_d22f : Pt
{
   public uint killed_military;	//【类型】 uint    【描述】 被杀死主力个数

    public pt_camp_killed_military_d22f()
    {
        this.Id = 53807;
    }

    public override Pt createNew()
    {
        return new pt_camp_killed_military_d22f();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.killed_military = this.reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        this.writer.write_int(this.killed_military);
        return this.writer.data;
    }
}
