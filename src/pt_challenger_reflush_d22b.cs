/*
 * Carries the refreshed list of suggested opponents (Id 0xD22B) as a 16-bit count followed by that
 * many challenge_list records, each encoding itself through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_challenger_reflush_d22b : Pt
{
   public List<challenge_list> challengers = new List<challenge_list>();	//【类型】 List<challenge_list>   【描述】 推荐挑战者列表

    public pt_challenger_reflush_d22b()
    {
        this.Id = 53803;
    }

    public override Pt createNew()
    {
        return new pt_challenger_reflush_d22b();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        ushort challengers_len = this.reader.Read_ushort();
        // Reassigning the list means a refresh replaces the previous opponents instead of adding
        // to them.
        this.challengers = new List<challenge_list>();
        for (int len_challengers = 0; len_challengers < challengers_len; len_challengers++)
        {
            challenge_list challengers_item = new challenge_list();
            challengers_item.fromBinary(this.reader);
            this.challengers.Add(challengers_item);
        }
        
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        // The count is narrowed to 16 bits, and that same value limits the loop, so the header and
        // the body always match.
        ushort challengers_len = (ushort)this.challengers.Count;
        this.writer.write_short(challengers_len);
        for (int i_challengers = 0; i_challengers < challengers_len; i_challengers++)
        {
            challenge_list challengers_item = this.challengers[i_challengers];
            challengers_item.toBinary(this.writer);
        }
        
        return this.writer.data;
    }
}
