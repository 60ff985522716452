/*
 * Carries chapter progress (Id 0xD139) as two ints, the cleared chapter id and then the fetched
 * reward id, in that fixed order.
 */
using st.net.NetBase;

public class pt_chapter_info_d139 : Pt
{
   public int reward_chapter_id;	//【类型】 int    【描述】 最后通过的关卡ID
   public int fetched_id;	//【类型】 int    【描述】 最后领取奖励的关卡ID

    public pt_chapter_info_d139()
    {
        this.Id = 53561;
    }

    public override Pt createNew()
    {
        return new pt_chapter_info_d139();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.reward_chapter_id = this.reader.Read_int();
        this.fetched_id = this.reader.Read_int();
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        // Written in the same order fromBinary reads them.
        this.writer.write_int(this.reward_chapter_id);
        this.writer.write_int(this.fetched_id);
        return this.writer.data;
    }
}
