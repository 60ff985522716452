// Stand-in for the game server and the user centre (see README). Start it before the client:
//   dotnet run --project stubs/GameServer [-- --http PORT] [--game PORT] [--notice TEXT]
// It listens on 127.0.0.1 only; the white list it answers points the client at its own game port.
using System;
using System.Threading;

namespace GameServerStandIn
{
    public class Server
    {
        public readonly World World = new World();
        public UserCentre UserCentre;
        public GameSocket GameSocket;

        /// <summary>Starts both listeners (port 0: any free port).</summary>
        public void Start(int httpPort, int gamePort)
        {
            string key = Environment.GetEnvironmentVariable("GAME_KEY");
            if (!string.IsNullOrEmpty(key))
                World.GameKey = key;
            GameSocket = new GameSocket(World);
            GameSocket.Start(gamePort);
            World.Servers.Add(new World.ServerEntry { id = 1, name = "S1", ip = "127.0.0.1", port = GameSocket.Port, status = 1 });
            UserCentre = new UserCentre(World);
            UserCentre.Start(httpPort);
        }

        public void Stop()
        {
            UserCentre.Stop();
            GameSocket.Stop();
        }

        public static int Main(string[] args)
        {
            int http = 9443, game = 8000;
            Server server = new Server();
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--http") http = int.Parse(args[++i]);
                else if (args[i] == "--game") game = int.Parse(args[++i]);
                else if (args[i] == "--notice") server.World.Notice = args[++i];
            }
            server.Start(http, game);
            Console.WriteLine("server: user centre https://127.0.0.1:" + server.UserCentre.Port + ", game 127.0.0.1:" + server.GameSocket.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
