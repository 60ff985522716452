// Stand-in for the game server (see README): the socket, on 127.0.0.1 only, speaking the client's framing
// (st.net.NetBase.MySocketNet) with the client's own message classes. The same port serves the queue (login)
// server and the game server: a connection is one or the other by what it sends.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using st.net.NetBase;

namespace GameServerStandIn
{
    public class GameSocket
    {
        readonly Handlers handlers;
        TcpListener listener;
        volatile bool stopped;
        readonly List<Session> sessions = new List<Session>();

        public GameSocket(World world)
        {
            handlers = new Handlers(world);
        }

        public int Port { get; private set; }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread accept = new Thread(Accept);
            accept.IsBackground = true;
            accept.Start();
        }

        public void Stop()
        {
            stopped = true;
            listener.Stop();
            lock (sessions)
            {
                foreach (Session s in sessions)
                    s.Close();
            }
        }

        void Accept()
        {
            while (!stopped)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Session s = new Session(client, this);
                lock (sessions)
                    sessions.Add(s);
                Thread t = new Thread(s.Run);
                t.IsBackground = true;
                t.Start();
            }
        }

        /// <summary>The sessions connected now.</summary>
        internal List<Session> Sessions()
        {
            lock (sessions)
                return new List<Session>(sessions);
        }

        internal void Dispatch(Session s, uint id, byte[] body)
        {
            Pt pt = MsgHander.NewMessage(id);
            if (pt == null)
            {
                Console.WriteLine("server: unknown message " + id.ToString("X4"));
                return;
            }
            pt.fromBinary(body);
            handlers.Handle(s, pt);
        }

        internal void Closed(Session s)
        {
            lock (sessions)
                sessions.Remove(s);
        }
    }

    /// <summary>One client connection and what the server knows of it.</summary>
    public class Session
    {
        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly GameSocket owner;
        readonly object sendLock = new object();

        public World.Account account;
        public World.Character player;

        public Session(TcpClient client, GameSocket owner)
        {
            this.client = client;
            this.owner = owner;
            stream = client.GetStream();
        }

        public int Port
        {
            get { return owner.Port; }
        }

        /// <summary>The characters in the game now, with their sessions.</summary>
        public List<Session> InGame()
        {
            return owner.Sessions().FindAll(o => o.player != null);
        }

        public void Run()
        {
            try
            {
                uint id;
                byte[] body;
                while (MySocketNet.ReadFrame(stream, out id, out body))
                    owner.Dispatch(this, id, body);
            }
            catch (Exception e)
            {
                Console.WriteLine("server: connection ended: " + e.Message);
            }
            Close();
            if (player != null)
                player.lastLogoutTime = World.Now();
            owner.Closed(this);
        }

        public void Send(Pt pt)
        {
            byte[] frame = MySocketNet.Pack(pt);
            lock (sendLock)
            {
                try
                {
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                    Close();
                }
            }
        }

        public void Close()
        {
            client.Close();
        }
    }
}
