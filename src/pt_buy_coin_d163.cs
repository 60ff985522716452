using st.net.NetBase;

/// <summary>
/// Coin purchase state. Id 53603 is 0xD163. Six unsigned values in fixed order, with no length
/// prefix, so both sides must agree on all six.
/// </summary>
public class pt_buy_coin_d163 : Pt
{
    public uint buy_coin_time;	//【类型】 uint    【描述】 玩家使用购买铜币次数
    public uint total_times;	//【类型】 uint    【描述】 玩家总共购买铜币次数
    public uint coin;	//【类型】 uint    【描述】 购买的铜币数值
    public uint status;	//【类型】 uint    【描述】 本次是否为领取免费铜币：  0 付费购买  ；1 购买免费铜币
    public uint free_times;	//【类型】 uint    【描述】 领取免费铜币次数
    public uint re_time;	//【类型】 uint    【描述】 重置次数

    public pt_buy_coin_d163()
    {
        this.Id = 53603;
    }

    public override Pt createNew()
    {
        return new pt_buy_coin_d163();
    }

    public override void fromBinary(byte[] binary)
    {
        this.reader = new ByteReader(binary);
        this.buy_coin_time = this.reader.Read_uint();
        this.total_times = this.reader.Read_uint();
        this.coin = this.reader.Read_uint();
        this.status = this.reader.Read_uint();
        this.free_times = this.reader.Read_uint();
        this.re_time = this.reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        this.writer = new ByteWriter();
        this.writer.write_int(this.buy_coin_time);
        this.writer.write_int(this.total_times);
        this.writer.write_int(this.coin);
        this.writer.write_int(this.status);
        this.writer.write_int(this.free_times);
        this.writer.write_int(this.re_time);
        return this.writer.data;
    }
}
