using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// 消息委托事件
/// </summary>
/// 
namespace st.net.NetBase
{
    /// <summary>
    /// Same shape as System.EventHandler.
    /// </summary>
    public delegate void NetEventHandler(object sender, System.EventArgs e);
    /// <summary>
    /// Each handler receives the connection along with the message, so one handler can serve
    /// several connections.
    /// </summary>
    public delegate void CommandDelegate(MySocketNet mynet, Pt pt);

    /// <summary>
    /// One TCP connection to a server, and the framing both sides use. A frame is an 8-byte header,
    /// the message id (uint) then the body length (uint), both little-endian, followed by the body
    /// that the message's toBinary wrote. Connecting and receiving run on a background thread;
    /// each whole frame received is handed to onReceive (from that thread).
    /// </summary>
    public class MySocketNet
    {
        public const int HeadLength = 8;
        /// <summary>
        /// A body longer than this is taken for a broken stream and closes the connection.
        /// </summary>
        public const int MaxBodyLength = 16 * 1024 * 1024;

        public event Action<uint, byte[]> onReceive;
        public event Action<bool> onConnectStateChange;

        TcpClient client;
        NetworkStream stream;
        readonly object sendLock = new object();
        volatile bool connected = false;
        volatile bool closed = false;

        public bool Connected
        {
            get { return connected; }
        }

        /// <summary>
        /// Dials ip:port on a background thread and then receives on it until the connection ends.
        /// </summary>
        public void Connect(string _ip, int _port)
        {
            Thread thread = new Thread(() => Run(_ip, _port));
            thread.IsBackground = true;
            thread.Name = "MySocketNet " + _ip + ":" + _port;
            thread.Start();
        }

        void Run(string _ip, int _port)
        {
            try
            {
                client = new TcpClient();
                client.NoDelay = true;
                client.Connect(_ip, _port);
                if (closed)
                {
                    client.Close();
                    return;
                }
                stream = client.GetStream();
                connected = true;
                if (onConnectStateChange != null) onConnectStateChange(true);

                uint id;
                byte[] body;
                while (!closed && ReadFrame(stream, out id, out body))
                {
                    if (onReceive != null) onReceive(id, body);
                }
            }
            catch (Exception e)
            {
                if (!closed) UnityEngine.Debug.LogWarning("MySocketNet " + _ip + ":" + _port + ": " + e.Message);
            }
            Close();
        }

        /// <summary>
        /// Writes one framed message; false when the connection is not up or the write fails.
        /// </summary>
        public bool Send(Pt _pt)
        {
            if (!connected) return false;
            byte[] frame = Pack(_pt);
            try
            {
                lock (sendLock)
                {
                    stream.Write(frame, 0, frame.Length);
                }
                return true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("MySocketNet send " + _pt.Id.ToString("X4") + ": " + e.Message);
                Close();
                return false;
            }
        }

        public void Close()
        {
            bool wasConnected;
            lock (sendLock)
            {
                closed = true;
                wasConnected = connected;
                connected = false;
            }
            if (client != null) client.Close();
            if (wasConnected && onConnectStateChange != null) onConnectStateChange(false);
        }

        /// <summary>
        /// The frame of a message: header (id, body length) and body.
        /// </summary>
        public static byte[] Pack(Pt _pt)
        {
            byte[] body = _pt.toBinary() ?? new byte[0];
            byte[] frame = new byte[HeadLength + body.Length];
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(frame, 0, 4), _pt.Id);
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(frame, 4, 4), (uint)body.Length);
            Buffer.BlockCopy(body, 0, frame, HeadLength, body.Length);
            return frame;
        }

        /// <summary>
        /// Reads one frame; false when the stream ends cleanly before a new frame.
        /// </summary>
        public static bool ReadFrame(Stream _stream, out uint _id, out byte[] _body)
        {
            byte[] head = new byte[HeadLength];
            _id = 0;
            _body = null;
            if (!ReadFull(_stream, head, HeadLength)) return false;
            _id = System.Buffers.Binary.BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(head, 0, 4));
            uint length = System.Buffers.Binary.BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(head, 4, 4));
            if (length > MaxBodyLength) throw new IOException("frame body of " + length + " bytes");
            _body = new byte[length];
            if (!ReadFull(_stream, _body, (int)length)) throw new EndOfStreamException("stream ended inside a frame");
            return true;
        }

        static bool ReadFull(Stream _stream, byte[] _buffer, int _count)
        {
            int read = 0;
            while (read < _count)
            {
                int n = _stream.Read(_buffer, read, _count - read);
                if (n <= 0)
                {
                    if (read == 0) return false;
                    throw new EndOfStreamException("stream ended inside a frame");
                }
                read += n;
            }
            return true;
        }
    }
}
