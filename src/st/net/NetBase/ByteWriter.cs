/*
 * Appends fields to an in-memory stream in call order, each number as a fixed-width value built in
 * a small stack buffer. Signed overloads cast to the unsigned form and reuse it, so -1 as int and
 * 4294967295 as uint produce the same four bytes. Reading data copies everything written so far,
 * so it can be taken at any point and writing can go on afterwards.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace st.net.NetBase
{
    /// <summary>
    /// Writes a message body in the layout ByteReader reads: numbers little-endian, a string as a ushort
    /// byte count then UTF-8 (a null string is written empty).
    /// </summary>
    public class ByteWriter
    {
        MemoryStream stream = new MemoryStream();

        public ByteWriter()
        {
        }

        /// <summary>
        /// The bytes written so far.
        /// </summary>
        public byte[] data
        {
            get { return stream.ToArray(); }
        }

        public void write_byte(byte value)
        {
            stream.WriteByte(value);
        }

        public void write_short(ushort value)
        {
            // The two-byte scratch buffer lives on the stack and is copied into the stream before
            // the method returns.
            Span<byte> buf = stackalloc byte[2];
            BinaryPrimitives.WriteUInt16LittleEndian(buf, value);
            stream.Write(buf);
        }

        public void write_short(short value)
        {
            write_short((ushort)value);
        }

        public void write_int(uint value)
        {
            Span<byte> buf = stackalloc byte[4];
            BinaryPrimitives.WriteUInt32LittleEndian(buf, value);
            stream.Write(buf);
        }

        public void write_int(int value)
        {
            write_int((uint)value);
        }

        public void write_long(ulong value)
        {
            Span<byte> buf = stackalloc byte[8];
            BinaryPrimitives.WriteUInt64LittleEndian(buf, value);
            stream.Write(buf);
        }

        public void write_long(long value)
        {
            write_long((ulong)value);
        }

        public void write_float(float value)
        {
            Span<byte> buf = stackalloc byte[4];
            BinaryPrimitives.WriteSingleLittleEndian(buf, value);
            stream.Write(buf);
        }

        public void write_str(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            // The limit is on encoded bytes, not characters: 30000 three-byte characters make
            // 90000 bytes and throw here.
            if (bytes.Length > ushort.MaxValue)
                throw new ArgumentException("ByteWriter: string longer than 65535 bytes");
            write_short((ushort)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
