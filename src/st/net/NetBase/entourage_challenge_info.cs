/*
 * Holds chapter, difficulty and lev as three uints, serialized in that order on a reader or writer
 * supplied by the enclosing message.
 */
namespace st.net.NetBase
{
	public class entourage_challenge_info
	{
		public uint chapter;
		public uint difficulty;
		public uint lev;
		public entourage_challenge_info()
		{
			 
		}
		
		public void fromBinary(ByteReader reader)
		{
			chapter = reader.Read_uint();
			difficulty = reader.Read_uint();
			lev = reader.Read_uint();
		}
		
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(chapter);
			writer.write_int(difficulty);
			writer.write_int(lev);
		}
	}
}
