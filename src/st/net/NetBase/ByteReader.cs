/*
 * Reads fields in order from one byte array, keeping a position that each read advances by the
 * field's width. Every read goes through Take, so running past the end throws instead of returning
 * partial data, and callers must read fields in exactly the order they were written.
 */
using System;
using System.Buffers.Binary;
using System.Text;

namespace st.net.NetBase
{
    /// <summary>
    /// Reads a message body from the front: numbers little-endian, a string as a ushort byte count then UTF-8.
    /// </summary>
    public class ByteReader
    {
        byte[] data;
        /// <summary>
        /// Offset of the next unread byte; it starts at 0 and only grows.
        /// </summary>
        int pos;

        public ByteReader(byte[] binary)
        {
            data = binary;
            pos = 0;
        }

        ReadOnlySpan<byte> Take(int count)
        {
            // A 4-byte read at position 6 of an 8-byte message gives 10 > 8 and throws; bytes left
            // over after the last field are never checked.
            if (pos + count > data.Length)
                throw new IndexOutOfRangeException("ByteReader: read past the end of the message");
            ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(data, pos, count);
            pos += count;
            return span;
        }

        public byte Read_byte()
        {
            return Take(1)[0];
        }

        public ushort Read_ushort()
        {
            return BinaryPrimitives.ReadUInt16LittleEndian(Take(2));
        }

        public int Read_int()
        {
            return BinaryPrimitives.ReadInt32LittleEndian(Take(4));
        }

        public uint Read_uint()
        {
            return BinaryPrimitives.ReadUInt32LittleEndian(Take(4));
        }

        public ulong Read_ulong()
        {
            return BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
        }

        public float Read_float()
        {
            return BinaryPrimitives.ReadSingleLittleEndian(Take(4));
        }

        public string Read_str()
        {
            ushort length = Read_ushort();
            // A length of zero takes an empty span and yields an empty string rather than null.
            return Encoding.UTF8.GetString(Take(length));
        }
    }
}
