namespace st.net.NetBase
{
    /// <summary>
    /// Base of every message. toBinary writes the body only; the header (id, length) is added by NetMsgMng.
    /// </summary>
    public abstract class Pt
    {
        public uint Id;
        public ByteReader reader;
        public ByteWriter writer;

        public Pt()
        {
        }

        /// <summary>
        /// A new empty instance of the same message, with Id set; MsgHander decodes each arrival into one.
        /// </summary>
        public abstract Pt createNew();

        public abstract void fromBinary(byte[] binary);

        public abstract byte[] toBinary();
    }
}
