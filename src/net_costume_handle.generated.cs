/*
 * Encodes and decodes three god-costume messages: a draw result, the sets of activated
 * illustrations and suits, and the current position and stage. In each class, fromBinary reads
 * fields from a ByteReader in a fixed order, and toBinary writes them to a new ByteWriter in that
 * same order. Lists travel as a ushort count followed by elements that each read or write
 * themselves on the shared reader or writer.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The draw result holds the draw mode and then the items won, as a counted list.
/// </summary>
public class pt_god_costume_draw_f072 : Pt
{

    //0,单抽；1：十连抽；2：百连抽
    public uint multi_num;
    //抽奖结果
    public List<item_list> item_list = new List<item_list>();


    public pt_god_costume_draw_f072() { Id = 61554; }
    public override Pt createNew() { return new pt_god_costume_draw_f072(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // multi_num is kept exactly as read. Modes outside 0, 1 and 2 are not rejected, and the
        // list length is not checked against the mode.
        this.multi_num = reader.Read_uint();

        // With 65535 as the largest count, a decoded list never holds more than 65535 items.
        ushort n_item_list = reader.Read_ushort();
        this.item_list = new List<item_list>();
        for (int i = 0; i < n_item_list; i++)
        {
            item_list tmp = new item_list();
            tmp.fromBinary(reader);
            this.item_list.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.multi_num);

        ushort n_item_list = (ushort)this.item_list.Count;
        writer.write_short(n_item_list);
        for (int i = 0; i < n_item_list; i++)
        {
            item_list tmp = this.item_list[i];
            tmp.toBinary(writer);
        }


        return writer.data;
    }

}

/// <summary>
/// The illustration message holds two consecutive counted lists of id_list entries: illustrations
/// first, then suits.
/// </summary>
public class pt_god_costume_illustration_info_f071 : Pt
{

    //已激活的图鉴
    public List<id_list> illustration_list = new List<id_list>();
    //已激活的套装
    public List<id_list> illustration_suit_list = new List<id_list>();


    public pt_god_costume_illustration_info_f071() { Id = 61553; }
    public override Pt createNew() { return new pt_god_costume_illustration_info_f071(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);

        ushort n_illustration_list = reader.Read_ushort();
        this.illustration_list = new List<id_list>();
        for (int i = 0; i < n_illustration_list; i++)
        {
            id_list tmp = new id_list();
            tmp.fromBinary(reader);
            this.illustration_list.Add(tmp);
        }


        // The suit count is read only after every illustration entry has been consumed, because
        // both lists share one reader position.
        ushort n_illustration_suit_list = reader.Read_ushort();
        this.illustration_suit_list = new List<id_list>();
        for (int i = 0; i < n_illustration_suit_list; i++)
        {
            id_list tmp = new id_list();
            tmp.fromBinary(reader);
            this.illustration_suit_list.Add(tmp);
        }


    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();

        ushort n_illustration_list = (ushort)this.illustration_list.Count;
        writer.write_short(n_illustration_list);
        for (int i = 0; i < n_illustration_list; i++)
        {
            id_list tmp = this.illustration_list[i];
            tmp.toBinary(writer);
        }

        // The second count is written after all first-list entries, matching the decoding order.
        // Swapping the blocks would change the wire layout.
        ushort n_illustration_suit_list = (ushort)this.illustration_suit_list.Count;
        writer.write_short(n_illustration_suit_list);
        for (int i = 0; i < n_illustration_suit_list; i++)
        {
            id_list tmp = this.illustration_suit_list[i];
            tmp.toBinary(writer);
        }


        return writer.data;
    }

}

/// <summary>
/// The costume info message holds two uint fields and no lists, in position-then-stage order.
/// </summary>
public class pt_god_costume_info_f070 : Pt
{

    //已使用的神装位置
    public uint position_num;
    //神装等阶：1~4阶
    public uint stage_lev;


    public pt_god_costume_info_f070() { Id = 61552; }
    public override Pt createNew() { return new pt_god_costume_info_f070(); }
    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // stage_lev is stored as read. The 1 to 4 range stated in the field comment is not
        // enforced here.
        this.position_num = reader.Read_uint();
        this.stage_lev = reader.Read_uint();
    }
    public override Byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(this.position_num);
        writer.write_int(this.stage_lev);

        return writer.data;
    }

}
