using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// The ERP server stand-in (stubs/ErpServer, copied into the tests' output by its project
/// reference), run as a child process on a free port of 127.0.0.1 until the tests are done.
/// </summary>
public class ErpServerFixture : IDisposable
{
    readonly Process server;

    public ErpServerFixture() : this(new string[0])
    {
    }

    /// <summary>
    /// With settings of its data overridden, e.g. "--TokenLifetimeSeconds", "2".
    /// </summary>
    protected ErpServerFixture(params string[] settings)
    {
        Address = "http://127.0.0.1:" + FreePort();
        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
        {
            ArgumentList = { Path.Combine(AppContext.BaseDirectory, "ErpServer.dll"), "--urls", Address },
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        foreach (var setting in settings)
        {
            start.ArgumentList.Add(setting);
        }
        server = Process.Start(start);
        server.OutputDataReceived += (sender, e) => Output.Enqueue(e.Data);
        server.ErrorDataReceived += (sender, e) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        var clock = Stopwatch.StartNew();
        while (!Answers())
        {
            if (server.HasExited || clock.Elapsed > TimeSpan.FromSeconds(30))
            {
                Dispose();
                throw new InvalidOperationException("The ERP server did not start at " + Address + ".");
            }
            Thread.Sleep(100);
        }
    }

    /// <summary>
    /// What the server wrote, e.g. the mails it sends.
    /// </summary>
    public readonly ConcurrentQueue<string> Output = new ConcurrentQueue<string>();

    /// <summary>
    /// Waits for the server to print a line holding the text, e.g. a form post.
    /// </summary>
    public void AssertLogged(string text)
    {
        for (int i = 0; i < 50 && !Output.Any(l => l != null && l.Contains(text)); i++)
        {
            Thread.Sleep(100);
        }
        Assert.Contains(Output, l => l != null && l.Contains(text));
    }

    /// <summary>
    /// The server's address, as a user types it into the app's settings.
    /// </summary>
    public string Address { get; }

    /// <summary>
    /// A port of 127.0.0.1 that nothing listens on.
    /// </summary>
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    bool Answers()
    {
        try
        {
            using var client = new TcpClient();
            client.Connect(IPAddress.Loopback, new Uri(Address).Port);
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    public void Dispose()
    {
        if (!server.HasExited)
        {
            server.Kill(true);
            server.WaitForExit();
        }
        server.Dispose();
    }
}
