using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

// Jobs 1-5: the client (Child, in a child process) against the licence-server stand-in.
public class ClientTests : IDisposable
{
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../"));
    Lines server, client;

    static ClientTests()
    {
        Environment.SetEnvironmentVariable("NBNL_SERVER_IP", "127.0.0.1");
        Environment.SetEnvironmentVariable("PATH", Root + "stubs:" + Environment.GetEnvironmentVariable("PATH"));
    }

    // A child process started in the project's root, and the lines it prints.
    public class Lines
    {
        public readonly Process Process;
        readonly BlockingCollection<string> lines = new BlockingCollection<string>();

        public Lines(string file, string arguments)
        {
            Process = Process.Start(new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8, WorkingDirectory = Root
            });
            Process.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
            Process.BeginOutputReadLine();
        }

        public string WaitFor(string part)
        {
            string line;
            while (lines.TryTake(out line, 20000))
                if (line.Contains(part))
                    return line;
            throw new TimeoutException(part);
        }

        public void Stop()
        {
            if (!Process.HasExited)
                Process.Kill();
            Process.WaitForExit();
        }
    }

    void Start(string version, string button = "")
    {
        server = new Lines("python3", "stubs/licence.py " + version);
        Environment.SetEnvironmentVariable("NBNL_SERVER_CERT", server.WaitFor(""));
        client = new Lines("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NBNL.Tests.exe") + "\" " + button);
    }

    public void Dispose()
    {
        client.Stop();
        server.Stop();
    }

    [Fact]
    public void StartSaysHelloAndOpensLogin()
    {
        Start("1.0.1");
        Assert.EndsWith("[HELLO]1.0.1", server.WaitFor("[HELLO]NBNL_MF"));
        client.WaitFor("Login");
    }

    [Fact]
    public void AnotherVersionStartsClientUpdateAndQuits()
    {
        Start("2.0.0");
        client.WaitFor("ClientUpdate.exe started");
        Assert.True(client.Process.WaitForExit(10000));
    }

    [Fact]
    public void LogInWithTheKeptHashIsRefused()
    {
        Start("1.0.1", "button1");
        string hash = server.WaitFor("[HELLO]NBNL_MF").Substring(18, 9);
        server.WaitFor(hash + "[LOGIN]id pw");
        client.WaitFor("아이디 또는 비밀번호를 확인해주세요");
    }

    [Fact]
    public void SignUpIsRefused()
    {
        Start("1.0.1", "button2");
        server.WaitFor("[REGISTER]id pw code");
        client.WaitFor("대리점 코드를 확인해주세요.");
    }

    [Fact]
    public void HeartBeatEveryThreeSecondsEndsWithTheServer()
    {
        Start("1.0.1");
        server.WaitFor("PING");
        var clock = Stopwatch.StartNew();
        server.WaitFor("PING");
        Assert.InRange(clock.ElapsedMilliseconds, 2000, 4000);
        server.Stop();
        Assert.True(client.Process.WaitForExit(10000));
    }
}
