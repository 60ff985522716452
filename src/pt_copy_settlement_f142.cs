/*
 * Decodes and encodes a dungeon settlement for packet 0xF142. The body is nine uints in the order
 * result, type, dungeons_type, coin, exp, damage, trial_coin, trial_exp, boss_hp, followed by a
 * ushort count and that many item_list rewards. The reward list comes last, so any new field after
 * it must be added after the loop in both methods.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 副本结算:结果(1胜 0负)、结算样式(AdventureType)、副本类型(DungeonsType)、金币、经验、伤害、
/// 试炼累计金币和经验、公会boss剩余血量(百分比),以及本次的奖励
/// </summary>
public class pt_copy_settlement_f142 : Pt
{
	public uint result;
	public uint type;
	public uint dungeons_type;
	public uint coin;
	public uint exp;
	public uint damage;
	public uint trial_coin;
	public uint trial_exp;
	public uint boss_hp;
	public List<item_list> rewards = new List<item_list>();

	public pt_copy_settlement_f142()
	{
		Id = 0xF142;
	}

	public override Pt createNew()
	{
		return new pt_copy_settlement_f142();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.result = reader.Read_uint();
		this.type = reader.Read_uint();
		this.dungeons_type = reader.Read_uint();
		this.coin = reader.Read_uint();
		this.exp = reader.Read_uint();
		this.damage = reader.Read_uint();
		this.trial_coin = reader.Read_uint();
		this.trial_exp = reader.Read_uint();
		this.boss_hp = reader.Read_uint();
		ushort rewards_count = reader.Read_ushort();
		// Building a new list means a reused instance holds only this packet's rewards.
		this.rewards = new List<item_list>();
		for (int i = 0; i < rewards_count; i++)
		{
			item_list item = new item_list();
			item.fromBinary(reader);
			this.rewards.Add(item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.result);
		writer.write_int(this.type);
		writer.write_int(this.dungeons_type);
		writer.write_int(this.coin);
		writer.write_int(this.exp);
		writer.write_int(this.damage);
		writer.write_int(this.trial_coin);
		writer.write_int(this.trial_exp);
		writer.write_int(this.boss_hp);
		// With three rewards, for example, the body ends with the ushort 3 and then three
		// item_list records, each written by its own toBinary.
		ushort rewards_count = (ushort)this.rewards.Count;
		writer.write_short(rewards_count);
		for (int i = 0; i < rewards_count; i++)
		{
			this.rewards[i].toBinary(writer);
		}
		return writer.data;
	}
}
