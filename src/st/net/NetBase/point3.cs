/*
 * A three-float position whose x, y, z order must match on both sides, handled by the float read
 * and write methods rather than the integer ones.
 */
namespace st.net.NetBase
{
	public class point3
	{
		public float x;
		public float y;
		public float z;

		public point3()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.x = reader.Read_float();
			this.y = reader.Read_float();
			this.z = reader.Read_float();
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_float(this.x);
			writer.write_float(this.y);
			writer.write_float(this.z);
		}
	}
}
