/*
 * Has no fields, so reading or writing it moves the stream by zero bytes.
 */
namespace st.net.NetBase
{
	public class gm_act_reset_recharge_des
	{
		public gm_act_reset_recharge_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
		}

		public void toBinary(ByteWriter writer)
		{
		}
	}
}
