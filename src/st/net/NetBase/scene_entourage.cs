/*
 * Describes one entourage unit in a scene: its identity and growth values, a float position with
 * direction and camp, the owning player's 64-bit id and name, then health and mana maxima and
 * current values. fromBinary and toBinary share this order exactly, with no tags between fields.
 */
namespace st.net.NetBase
{
	public class scene_entourage
	{
		public ulong eid;
		public uint type;
		public uint star;
		public uint level;
		public float x;
		public float y;
		public float z;
		public uint dir;
		public uint camp;
		public ulong owner;
		public string owner_name;
		public uint max_hp;
		public uint max_mp;
		public uint hp;
		public uint mp;

		public scene_entourage()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.eid = reader.Read_ulong();
			this.type = reader.Read_uint();
			this.star = reader.Read_uint();
			this.level = reader.Read_uint();
			// The position is three floats read with Read_float, and reading them as integers
			// would misread the coordinates.
			this.x = reader.Read_float();
			this.y = reader.Read_float();
			this.z = reader.Read_float();
			this.dir = reader.Read_uint();
			this.camp = reader.Read_uint();
			// owner is the second 64-bit field and is paired with write_long when writing.
			this.owner = reader.Read_ulong();
			this.owner_name = reader.Read_str();
			this.max_hp = reader.Read_uint();
			this.max_mp = reader.Read_uint();
			this.hp = reader.Read_uint();
			this.mp = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.eid);
			writer.write_int(this.type);
			writer.write_int(this.star);
			writer.write_int(this.level);
			writer.write_float(this.x);
			writer.write_float(this.y);
			writer.write_float(this.z);
			writer.write_int(this.dir);
			writer.write_int(this.camp);
			writer.write_long(this.owner);
			writer.write_str(this.owner_name);
			writer.write_int(this.max_hp);
			writer.write_int(this.max_mp);
			writer.write_int(this.hp);
			writer.write_int(this.mp);
		}
	}
}
