/*
 * Tests the client's network layer over a real loopback TCP socket, with the test itself playing
 * the server: it accepts the client's connection, reads one framed message the client sends, then
 * writes a batch of framed messages back. Received messages reach handlers only when
 * MsgHander.Update is pumped, so the wait loop calls it on each pass. The handler registry and the
 * connection are reached through static calls, so the finally block unregisters the handler and
 * closes the connection and listener.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using st.net.NetBase;
using Xunit;

public class NetDispatchTests
{
    /// <summary>
    /// Polls every 5 ms, running the optional step before each sleep, and fails the test after 5
    /// seconds; a condition already true returns at once without running the step.
    /// </summary>
    static void WaitFor(Func<bool> _done, Action _step = null)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!_done())
        {
            Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
            if (_step != null) _step();
            System.Threading.Thread.Sleep(5);
        }
    }

    [Fact]
    public void FramedMessagesGoBothWaysAndAreDispatchedByIdAndAnIdWithoutHandlerIsDropped()
    {
        // Port 0 lets the OS choose a free port, read back on the next lines.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        List<Pt> got = new List<Pt>();
        Action<Pt> handler = (Pt _pt) => got.Add(_pt);
        MsgHander.Regist(0xB104, handler);
        try
        {
            NetMsgMng.ConectServer("127.0.0.1", port);
            using (TcpClient server = listener.AcceptTcpClient())
            {
                NetworkStream stream = server.GetStream();
                // AcceptTcpClient only gives the socket's server end; this waits until the
                // client's own side reports itself connected before anything is sent.
                WaitFor(() => NetCenter.Connected);

                // Client to server: header (id, body length), then the body.
                NetMsgMng.SendMsg(new pt_action_int_d003 { action = 42, data = 7UL });
                uint id;
                byte[] body;
                Assert.True(MySocketNet.ReadFrame(stream, out id, out body));
                Assert.Equal(0xD003u, id);
                Assert.Equal(12, body.Length);
                pt_action_int_d003 asked = new pt_action_int_d003();
                asked.fromBinary(body);
                Assert.Equal(42, asked.action);
                Assert.Equal(7UL, asked.data);

                // Server to client: a handled message, one whose id has no handler, a handled one.
                List<byte> frames = new List<byte>();
                frames.AddRange(MySocketNet.Pack(new pt_req_load_scene_b104 { scene = 1001u, is_planes = 0u }));
                // This id has no handler registered here, so it must be dropped without stopping
                // the B104 frames on either side of it.
                frames.AddRange(MySocketNet.Pack(new pt_acquire_new_title_e10a { title = 5u }));
                frames.AddRange(MySocketNet.Pack(new pt_req_load_scene_b104 { scene = 2002u, is_planes = 1u }));
                stream.Write(frames.ToArray(), 0, frames.Count);

                WaitFor(() => got.Count >= 2, MsgHander.Update);
                // One more pump after the wait, then an exact count of 2, shows that the unhandled
                // frame produced nothing late.
                MsgHander.Update();
                Assert.Equal(2, got.Count);
                pt_req_load_scene_b104 first = Assert.IsType<pt_req_load_scene_b104>(got[0]);
                pt_req_load_scene_b104 second = Assert.IsType<pt_req_load_scene_b104>(got[1]);
                Assert.Equal(1001u, first.scene);
                Assert.Equal(2002u, second.scene);
                Assert.Equal(1u, second.is_planes);
            }
        }
        finally
        {
            MsgHander.UnRegist(0xB104, handler);
            NetMsgMng.ConectClose();
            listener.Stop();
        }
    }
}
