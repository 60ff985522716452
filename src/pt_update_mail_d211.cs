/*
 * Carries changed mail entries as a list of update_mails records, sent as a ushort count followed
 * by each record serializing itself on the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 更新邮件(响应)
/// </summary>
public class pt_update_mail_d211 : Pt
{
    public List<update_mails> update_data = new List<update_mails>();

    public pt_update_mail_d211()
    {
        Id = 0xD211;
    }

    public override Pt createNew()
    {
        return new pt_update_mail_d211();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        ushort __update_data_size = reader.Read_ushort();
        // A new list on each decode discards whatever the instance held before.
        update_data = new List<update_mails>();
        for (int i=0; i<__update_data_size; i++){
            update_mails __item = new update_mails();
            __item.fromBinary(reader);
            update_data.Add(__item);
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        ushort __update_data_size = (ushort)update_data.Count;
        // An empty list still writes a zero count, which the reader expects before any records.
        writer.write_short(__update_data_size);
        for (int i=0; i<__update_data_size; i++){
            update_mails __item = update_data[i];
            __item.toBinary(writer);
        }
        return writer.data;
    }
}
