/*
 * Holds a movement update for packet 0xC001. The body is a 64-bit oid, a uint obj_sort, a signed
 * dir, a one-byte is_path_move flag, a ushort-counted list of point3 positions, and finally a uint
 * seq.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_scene_move_c001 : Pt
{
	public ulong oid;
	public uint obj_sort;
	public int dir;
	public byte is_path_move;
	public List<point3> point_list = new List<point3>();
	public uint seq;

	public pt_scene_move_c001()
	{
		Id = 0xC001;
	}

	public override Pt createNew()
	{
		return new pt_scene_move_c001();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.oid = reader.Read_ulong();
		this.obj_sort = reader.Read_uint();
		this.dir = reader.Read_int();
		// is_path_move is a single byte, read with Read_byte and written with write_byte, so the
		// count that follows begins one byte after dir.
		this.is_path_move = reader.Read_byte();
		ushort point_list_count = reader.Read_ushort();
		this.point_list = new List<point3>();
		for (int i = 0; i < point_list_count; i++)
		{
			point3 point_list_item = new point3();
			point_list_item.fromBinary(reader);
			this.point_list.Add(point_list_item);
		}
		// seq follows the variable-length point list, so it is read only after every point3 has
		// been decoded.
		this.seq = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(this.oid);
		writer.write_int(this.obj_sort);
		writer.write_int(this.dir);
		writer.write_byte(this.is_path_move);
		// The ushort cast limits the path to 65535 points, and the loop writes exactly the cast
		// count.
		ushort point_list_count = (ushort)this.point_list.Count;
		writer.write_short(point_list_count);
		for (int i = 0; i < point_list_count; i++)
		{
			this.point_list[i].toBinary(writer);
		}
		writer.write_int(this.seq);
		return writer.data;
	}
}
