/*
 * Carries one arena task's state (Id 0xF074) as three unsigned 32-bit fields, task_id, count and
 * status, always in that order.
 */
using st.net.NetBase;

public class pt_arnea_task_info_f074 : Pt
{
   public uint task_id;	//【类型】 uint    【描述】 任务id
   public uint count;	//【类型】 uint    【描述】 完成次数
   public uint status;	//【类型】 uint    【描述】 状态 0 可以接取 1已经接取 2完成

    public pt_arnea_task_info_f074()
    {
        this.Id = 61556;
    }

    public override Pt createNew()
    {
        return new pt_arnea_task_info_f074();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.task_id = this.reader.Read_uint();
        this.count = this.reader.Read_uint();
        this.status = this.reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        // This must mirror fromBinary exactly. Swapping two writes would make task_id and count
        // trade meanings for the receiver.
        this.writer.write_int(this.task_id);
        this.writer.write_int(this.count);
        this.writer.write_int(this.status);
        return this.writer.data;
    }
}
