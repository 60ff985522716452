/*
 * Holds countdown and times as unsigned values and converts them to and from bytes, countdown
 * first; fromBinary and toBinary must keep that order for a message to round-trip.
 */
using st.net.NetBase;


public class pt_revive_times_d207 : Pt
{
	public uint countdown;
	public uint times;
	public pt_revive_times_d207()
    {
        Id = 53767;
    }

    public override Pt createNew()
    {
        return new pt_revive_times_d207();
    }

    public override void fromBinary(byte[] binary)
    {

        reader = new ByteReader(binary);
		 this.countdown = reader.Read_uint();
		 this.times = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
		writer.write_int(this.countdown);
		writer.write_int(this.times);
        return writer.data;
    }
}
