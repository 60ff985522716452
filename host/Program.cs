// Starts the program: `dotnet run --project host [-- --data DIR] [--user-center HOST:PORT]`, after the server
// stand-in (`dotnet run --project stubs/GameServer`). Input lines are read from standard input (see GameHost).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        string data = null;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data")
                data = args[++i];
            else if (args[i] == "--user-center")
                Environment.SetEnvironmentVariable("GAME_USER_CENTER", args[++i]);
        }
        GameHost host = new GameHost(data ?? FindData(), Console.Out);
        host.Load();

        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                lines.Add(line);
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        while (!host.Quit)
        {
            host.Frames(1);
            string line;
            while (!host.Quit && lines.TryTake(out line))
                host.Execute(line);
            if (lines.IsCompleted && lines.Count == 0)
                break;
        }
        return 0;
    }

    /// <summary>The data folder of the checkout: the nearest "data" folder above the working directory.</summary>
    static string FindData()
    {
        for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
        {
            string path = Path.Combine(d.FullName, "data");
            if (Directory.Exists(Path.Combine(path, "Config")))
                return path;
        }
        return "data";
    }
}
