/*
 * Describes one player as seen in a scene: identity and profession, a float position and
 * direction, camp, guild and team data, appearance, health, military, paragon and fighting values,
 * riding state, skin and six equipment values. fromBinary and toBinary process the fields in the
 * same fixed order with no tags or counts, so inserting, removing or reordering a field on one
 * side but not the other misreads every field that follows.
 */
namespace st.net.NetBase
{
	public class scene_ply
	{
		public ulong pid;
		public string name;
		public uint prof;
		public uint level;
		public float x;
		public float y;
		public float z;
		public uint dir;
		public uint camp;
		public uint camp_leader;
		public string guildName;
		public uint team_id;
		public uint team_leader;
		public uint title;
		public uint relife;
		public uint model_clothes;
		public uint max_hp;
		public uint hp;
		public uint military;
		public uint paragon_level;
		public uint fighting;
		public uint vip_lev;
		public uint ride_state;
		public uint ride_type;
		public uint currskin;
		public uint eq1;
		public uint eq2;
		public uint eq3;
		public uint eq4;
		public uint eq5;
		public uint eq6;

		public scene_ply()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.pid = reader.Read_ulong();
			this.name = reader.Read_str();
			this.prof = reader.Read_uint();
			this.level = reader.Read_uint();
			// The position is the only float group and sits between level and dir.
			this.x = reader.Read_float();
			this.y = reader.Read_float();
			this.z = reader.Read_float();
			this.dir = reader.Read_uint();
			this.camp = reader.Read_uint();
			this.camp_leader = reader.Read_uint();
			// guildName is the second and last string, and all 20 fields after it are unsigned
			// integers.
			this.guildName = reader.Read_str();
			this.team_id = reader.Read_uint();
			this.team_leader = reader.Read_uint();
			this.title = reader.Read_uint();
			this.relife = reader.Read_uint();
			this.model_clothes = reader.Read_uint();
			this.max_hp = reader.Read_uint();
			this.hp = reader.Read_uint();
			this.military = reader.Read_uint();
			this.paragon_level = reader.Read_uint();
			this.fighting = reader.Read_uint();
			this.vip_lev = reader.Read_uint();
			this.ride_state = reader.Read_uint();
			this.ride_type = reader.Read_uint();
			this.currskin = reader.Read_uint();
			// The six equipment values, eq1 to eq6, end the record in numeric order.
			this.eq1 = reader.Read_uint();
			this.eq2 = reader.Read_uint();
			this.eq3 = reader.Read_uint();
			this.eq4 = reader.Read_uint();
			this.eq5 = reader.Read_uint();
			this.eq6 = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			// Mirrors fromBinary: pid goes through write_long, strings through write_str, floats
			// through write_float, and every other field through write_int.
			writer.write_long(this.pid);
			writer.write_str(this.name);
			writer.write_int(this.prof);
			writer.write_int(this.level);
			writer.write_float(this.x);
			writer.write_float(this.y);
			writer.write_float(this.z);
			writer.write_int(this.dir);
			writer.write_int(this.camp);
			writer.write_int(this.camp_leader);
			writer.write_str(this.guildName);
			writer.write_int(this.team_id);
			writer.write_int(this.team_leader);
			writer.write_int(this.title);
			writer.write_int(this.relife);
			writer.write_int(this.model_clothes);
			writer.write_int(this.max_hp);
			writer.write_int(this.hp);
			writer.write_int(this.military);
			writer.write_int(this.paragon_level);
			writer.write_int(this.fighting);
			writer.write_int(this.vip_lev);
			writer.write_int(this.ride_state);
			writer.write_int(this.ride_type);
			writer.write_int(this.currskin);
			writer.write_int(this.eq1);
			writer.write_int(this.eq2);
			writer.write_int(this.eq3);
			writer.write_int(this.eq4);
			writer.write_int(this.eq5);
			writer.write_int(this.eq6);
		}
	}
}
