/*
 * Carries a charge card's status (Id 0xF00D): an unsigned card kind followed by a signed day
 * value, each 32 bits wide.
 */
using st.net.NetBase;

public class pt_charge_card_f00d : Pt
{
   public uint sort;	//【类型】 uint    【描述】 0 月卡 1 终身卡
   public int date;	//【类型】 int    【描述】 今天日期   当前是第几天

    public pt_charge_card_f00d()
    {
        this.Id = 61453;
    }

    public override Pt createNew()
    {
        return new pt_charge_card_f00d();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.sort = this.reader.Read_uint();
        this.date = this.reader.Read_int();
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        // Writes sort first, then date, mirroring the order fromBinary reads them.
        this.writer.write_int(this.sort);
        this.writer.write_int(this.date);
        return this.writer.data;
    }
}
