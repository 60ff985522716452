using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using GameServerStandIn;
using Xunit;

/// <summary>
/// The server stand-in on loopback ports, with a copy of the data folder for each client run.
/// </summary>
public class ServerFixture : IDisposable
{
    public readonly Server Server = new Server();

    public ServerFixture()
    {
        Server.Start(0, 0);
    }

    public void Dispose()
    {
        Server.Stop();
    }
}

/// <summary>
/// The program as a player starts it: the host process (loader, frames, input lines) against the server stand-in.
/// </summary>
public sealed class HostProcess : IDisposable
{
    readonly Process process;
    readonly BlockingCollection<string> lines = new BlockingCollection<string>();
    readonly StringBuilder log = new StringBuilder();
    readonly string data;

    public HostProcess(ServerFixture server)
    {
        data = Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N"));
        CopyFolder(FindData(), data);
        ProcessStartInfo info = new ProcessStartInfo("dotnet");
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "host.dll"));
        info.ArgumentList.Add("--data");
        info.ArgumentList.Add(data);
        info.ArgumentList.Add("--user-center");
        info.ArgumentList.Add("127.0.0.1:" + server.Server.UserCentre.Port);
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        info.UseShellExecute = false;
        process = Process.Start(info);
        process.OutputDataReceived += (s, e) =>
        {
            if (e.Data == null)
                return;
            lock (log)
                log.AppendLine(e.Data);
            lines.Add(e.Data);
        };
        process.BeginOutputReadLine();
        // The errors the program logs are in the log too.
        process.ErrorDataReceived += (s, e) =>
        {
            if (e.Data != null)
                lock (log)
                    log.AppendLine(e.Data);
        };
        process.BeginErrorReadLine();
    }

    public const string LoginPath = "GameCenter/UIRoot/LoginWnd/";
    public const string CreatePath = "GameCenter/UIRoot/CreateCharWnd/";

    /// <summary>Logs in from the login window once it shows the server list.</summary>
    public void LogIn(string account)
    {
        WaitShow("LoginWnd/serverFather");
        Send("type " + LoginPath + "passNameTextField " + account);
        Send("type " + LoginPath + "passWordTextField secret");
        Send("click " + LoginPath + "platformLoginBtn");
    }

    /// <summary>A new account's character made on the server (set up by the action given), logged in, in the city.</summary>
    public static HostProcess PlayerInCity(ServerFixture server, Action<World.Character> setUp, out World.Character c)
    {
        string account = "c" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        c = world.Create(world.Login(account, "secret", 1), "Hero" + account, 3, 1);
        setUp(c);
        HostProcess host = new HostProcess(server);
        host.LogIn(account);
        host.WaitShow("curPlayerName: " + c.name);
        return host;
    }

    /// <summary>A new account's new character, in the city: the start of every test played there.</summary>
    public static HostProcess NewPlayerInCity(ServerFixture server, out string name)
    {
        string account = "p" + Guid.NewGuid().ToString("N").Substring(0, 10);
        name = "Hero" + account;
        HostProcess host = new HostProcess(server);
        host.LogIn(account);
        host.WaitShow("[CreateCharWnd]");
        host.Send("type " + CreatePath + "newNameField " + name);
        host.Send("click " + CreatePath + "enterBtn");
        host.WaitShow("curPlayerName: " + name);
        return host;
    }

    public void Send(string line)
    {
        process.StandardInput.WriteLine(line);
        process.StandardInput.Flush();
    }

    /// <summary>What `show` prints now.</summary>
    public string Show()
    {
        string line;
        while (lines.TryTake(out line))
        {
        }
        Send("show");
        StringBuilder sb = new StringBuilder();
        while (lines.TryTake(out line, 10000) && line != "end show")
            sb.AppendLine(line);
        return sb.ToString();
    }

    /// <summary>Runs frames until `show` prints text, within the seconds given; the last `show` when it never does.</summary>
    public string WaitShow(string text, int seconds = 30)
    {
        Stopwatch watch = Stopwatch.StartNew();
        string shown;
        do
        {
            Send("wait 5");
            shown = Show();
            if (shown.Contains(text))
                return shown;
        } while (watch.Elapsed.TotalSeconds < seconds && !process.HasExited);
        Assert.Fail("'" + text + "' was not shown; last show:\n" + shown + "\nlog:\n" + Log);
        return shown;
    }

    /// <summary>Runs frames until done holds (a reply not shown on the screen), within about 30 shows.</summary>
    public bool Until(Func<bool> done)
    {
        for (int i = 0; i < 30 && !done(); i++)
            Show();
        return done();
    }

    public string Log
    {
        get { lock (log) return log.ToString(); }
    }

    public void Dispose()
    {
        if (!process.HasExited)
        {
            Send("quit");
            if (!process.WaitForExit(5000))
                process.Kill();
        }
        Directory.Delete(data, true);
    }

    static string FindData()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
        {
            string path = Path.Combine(d.FullName, "data");
            if (Directory.Exists(Path.Combine(path, "Config")))
                return path;
        }
        throw new DirectoryNotFoundException("data");
    }

    static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
    }
}
