/*
 * Checks the message layer's binary encoding. A character-list message (0xA107) is built, encoded
 * with toBinary, decoded with fromBinary into a new instance, compared field by field, and encoded
 * again to the same bytes. A second test writes one value of each kind with ByteWriter, compares
 * the exact bytes (little-endian numbers, strings as a ushort byte count then UTF-8), and reads
 * them back with ByteReader in the same order.
 */
using System.Collections.Generic;
using st.net.NetBase;
using Xunit;

public class MessageLayerTests
{
    [Fact]
    public void CharacterListComesBackEqualThroughToBinaryAndFromBinary()
    {
        pt_create_usr_list_a107 sent = new pt_create_usr_list_a107();
        for (int i = 0; i < 2; i++)
        {
            create_usr_info usr = new create_usr_info();
            // Every byte of the id is different, so a byte-order mistake would change the value
            // that comes back.
            usr.id = 0x0102030405060708UL + (ulong)i;
            // The second name holds multi-byte UTF-8 characters, so the length prefix must count
            // bytes, not chars.
            usr.name = i == 0 ? "Ardent" : "勇者ß";
            usr.level = 30u + (uint)i;
            usr.prof = 3u;
            usr.camp = 2u;
            usr.equip_id_list.Add(new equip_id_list { equip_id = 1001u });
            usr.equip_id_list.Add(new equip_id_list { equip_id = 2002u + (uint)i });
            usr.last_login_time = 1700000000u;
            usr.model_clothes = 7u;
            usr.paragon_level = 4u;
            usr.vip_lev = 5u;
            usr.create_time = 1600000000u;
            usr.sum_star = 99u;
            sent.usr_list.Add(usr);
        }

        byte[] body = sent.toBinary();
        // createNew on an empty instance gives the receiving message, which is cast back to the
        // concrete type before decoding.
        pt_create_usr_list_a107 got = (pt_create_usr_list_a107)new pt_create_usr_list_a107().createNew();
        got.fromBinary(body);

        Assert.Equal(0xA107u, got.Id);
        Assert.Equal(2, got.usr_list.Count);
        for (int i = 0; i < 2; i++)
        {
            create_usr_info a = sent.usr_list[i], b = got.usr_list[i];
            Assert.Equal(a.id, b.id);
            Assert.Equal(a.name, b.name);
            Assert.Equal(new[] { a.level, a.prof, a.camp, a.last_login_time, a.model_clothes, a.paragon_level, a.vip_lev, a.create_time, a.sum_star },
                new[] { b.level, b.prof, b.camp, b.last_login_time, b.model_clothes, b.paragon_level, b.vip_lev, b.create_time, b.sum_star });
            Assert.Equal(a.equip_id_list.ConvertAll(e => e.equip_id), b.equip_id_list.ConvertAll(e => e.equip_id));
        }
        // Encoding the decoded message again must give exactly the same bytes, with nothing
        // dropped or reordered.
        Assert.Equal(body, got.toBinary());
    }

    [Fact]
    public void NumbersAreLittleEndianAndStringsAUshortLengthThenUtf8()
    {
        ByteWriter writer = new ByteWriter();
        writer.write_byte(0xAB);
        writer.write_short((ushort)0x1234);
        writer.write_int(0x01020304u);
        // The int overload writes -2 in two's complement: FE FF FF FF, low byte first.
        writer.write_int(-2);
        writer.write_long(0x1122334455667788UL);
        // The single-precision 1.0 is 0x3F800000, written low byte first as 00 00 80 3F.
        writer.write_float(1f);
        // The string "hé" is 3 bytes in UTF-8 (h, then C3 A9 for é), so its prefix is 03 00.
        writer.write_str("hé");

        Assert.Equal(new byte[] {
            0xAB,
            0x34, 0x12,
            0x04, 0x03, 0x02, 0x01,
            0xFE, 0xFF, 0xFF, 0xFF,
            0x88, 0x77, 0x66, 0x55, 0x44, 0x33, 0x22, 0x11,
            0x00, 0x00, 0x80, 0x3F,
            0x03, 0x00, (byte)'h', 0xC3, 0xA9 }, writer.data);

        ByteReader reader = new ByteReader(writer.data);
        Assert.Equal(0xAB, reader.Read_byte());
        Assert.Equal(0x1234, reader.Read_ushort());
        Assert.Equal(0x01020304u, reader.Read_uint());
        Assert.Equal(-2, reader.Read_int());
        Assert.Equal(0x1122334455667788UL, reader.Read_ulong());
        Assert.Equal(1f, reader.Read_float());
        Assert.Equal("hé", reader.Read_str());
    }
}
