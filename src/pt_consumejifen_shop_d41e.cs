/*
 * Message 54302 carries three time values, the player's point balance and a description string,
 * followed by a count-prefixed list of jifen_shop entries. Encoding and decoding walk the same
 * sequence. The list comes last, so its length does not affect where the fixed fields sit.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 消费积分兑换信息 54302
public class pt_consumejifen_shop_d41e : st.net.NetBase.Pt
{
	public uint start_time;
	public uint end_time;
	public uint close_time;
	public uint my_jifen;
	public string desc;
	public List<jifen_shop> jifen_shop = new List<jifen_shop>();
	public pt_consumejifen_shop_d41e()
	{
		Id = 54302; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_consumejifen_shop_d41e();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		start_time = reader.Read_uint();
		end_time = reader.Read_uint();
		close_time = reader.Read_uint();
		my_jifen = reader.Read_uint();
		desc = reader.Read_str();
		// The entry count follows the variable-length string, so it can be found only after desc
		// has been read in full.
		ushort jifen_shopLen = reader.Read_ushort();
		jifen_shop = new List<jifen_shop>();
		for (int i = 0; i < jifen_shopLen; ++i)
		{
			jifen_shop val = new jifen_shop();
			val.fromBinary(reader);
			jifen_shop.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(start_time);
		writer.write_int(end_time);
		writer.write_int(close_time);
		writer.write_int(my_jifen);
		writer.write_str(desc);
		ushort jifen_shopLen = (ushort)jifen_shop.Count;
		writer.write_short(jifen_shopLen);
		for (int i = 0; i < jifen_shopLen; ++i)
		{
			jifen_shop val = jifen_shop[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
