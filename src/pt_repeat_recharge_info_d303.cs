/*
 * Serializes six uint fields followed by a ushort-counted list of repeat_des entries. fromBinary
 * and toBinary walk the fields in identical order, and that order is the only thing that ties each
 * value to its name on the wire.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_repeat_recharge_info_d303 : st.net.NetBase.Pt {
    public uint	startTime;
    public uint	endTime;
    public uint	repeatNum;
    public uint	repeatTimes;
    public uint	allNum;
    public uint	pickTimes;
    public List<st.net.NetBase.repeat_des> repeats = new List<st.net.NetBase.repeat_des>();
    public pt_repeat_recharge_info_d303()
        : base() {
        Id = 54019;
    }
    public override Pt createNew() {
        return new pt_repeat_recharge_info_d303();
    }
    public override void fromBinary(byte[] binary) {
        reader = new ByteReader(binary);
        startTime = reader.Read_uint();
        endTime = reader.Read_uint();
        repeatNum = reader.Read_uint();
        repeatTimes = reader.Read_uint();
        allNum = reader.Read_uint();
        pickTimes = reader.Read_uint();
        // The list count is read only after all six scalars. A message whose repeats list is empty
        // still carries that zero count.
        ushort repeats_count = reader.Read_ushort();
        repeats = new List<st.net.NetBase.repeat_des>();
        for (int i = 0; i < repeats_count; i++) { 
            st.net.NetBase.repeat_des tmprepeats = new st.net.NetBase.repeat_des();
            // Each repeat_des reads its own fields from the shared reader, so this loop needs no
            // knowledge of their size.
            tmprepeats.fromBinary(reader);
            repeats.Add(tmprepeats);
        }
    }
    public override byte[] toBinary() {
        writer = new st.net.NetBase.ByteWriter();
        writer.write_int(startTime);
        writer.write_int(endTime);
        writer.write_int(repeatNum);
        writer.write_int(repeatTimes);
        writer.write_int(allNum);
        writer.write_int(pickTimes);
        // A list of more than 65535 repeats wraps the count when cast. The loop uses the wrapped
        // value, so the written bytes stay consistent with it.
        ushort repeats_count = (ushort)repeats.Count;
        writer.write_short(repeats_count);
        for (int i = 0; i < repeats_count; i++) {
            st.net.NetBase.repeat_des tmprepeats = repeats[i];
            tmprepeats.toBinary(writer);
        }
        return writer.data;
    }
}
