/*
 * Holds a scene load for packet 0xB104. The body is a uint scene and a uint is_planes, then the
 * position as three floats x, y, z, then a uint dir.
 */
using st.net.NetBase;

public class pt_req_load_scene_b104 : Pt
{
	public uint scene;
	public uint is_planes;
	public float x;
	public float y;
	public float z;
	public uint dir;

	public pt_req_load_scene_b104()
	{
		Id = 0xB104;
	}

	public override Pt createNew()
	{
		return new pt_req_load_scene_b104();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.scene = reader.Read_uint();
		this.is_planes = reader.Read_uint();
		// The position is read as floats between uint fields, so each read must keep both its
		// place and its type to match toBinary.
		this.x = reader.Read_float();
		this.y = reader.Read_float();
		this.z = reader.Read_float();
		this.dir = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.scene);
		writer.write_int(this.is_planes);
		writer.write_float(this.x);
		writer.write_float(this.y);
		writer.write_float(this.z);
		writer.write_int(this.dir);
		return writer.data;
	}
}
