// Runs the app as a user would: the host in its own process, fed commands on standard input, its
// HTTP going through http_proxy to the event server's replacement on a loopback port.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Sets up a test run of the app: it copies the content folder beside the test assembly into a
/// fresh temporary folder, picks a free loopback port, and serves that copy there with an
/// EventServer unless told not to. Run starts Host.dll under dotnet with its own data folder and
/// http_proxy set to that port, writes the commands and splits what the host printed. Requests
/// reads what the server recorded, and Dispose stops the server and deletes both temporary folders.
/// </summary>
sealed class Roadshow : IDisposable
{
    // Taps on the 640x960 screen.
    public const string Locations = "tap 320 380", KuckMal = "tap 320 580", Wien = "tap 320 230", Koln = "tap 320 530",
        Back = "tap 130 880", Map = "tap 560 80", AnnasRow = "tap 320 350", Company = "tap 400 290", Download = "tap 320 880",
        LinkedIn = "tap 500 880", Send = "tap 320 745", Ok = "tap 320 730", Photo = "tap 500 70", ShareOnFacebook = "tap 190 700", ShareByMail = "tap 450 700";

    public readonly string Data = Directory.CreateTempSubdirectory("data").FullName;
    public readonly string Content = Directory.CreateTempSubdirectory("content").FullName;
    readonly int port;
    EventServer server;

    public Roadshow(bool serve = true)
    {
        // Port 0 lets the system choose a free port; the probe is stopped at once so the
        // EventServer can bind the same port later.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string source = Path.Combine(AppContext.BaseDirectory, "content");
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(Content, Path.GetRelativePath(source, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        // With serve false, nothing answers on the port until Serve is called.
        if (serve)
            Serve();
    }

    public void Serve()
    {
        server = new EventServer(port, Content);
        server.Start();
    }

    public void Stop()
    {
        // The null check lets Stop run when no server was started or it was already stopped, as
        // Dispose relies on.
        server?.Stop();
        server = null;
    }

    public string Requests
    {
        get
        {
            string file = Path.Combine(Content, "app", "requests.txt");
            // Empty until the first request, since the server creates the file then.
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }
    }

    // The slides form filled in on the speaker's details, then sent.
    public static string[] SlidesRequest(string email) => new[] { Download, "tap 320 265", "type Max Muster", "tap 320 383", "type Leiter",
        "tap 320 504", "type Nordlicht", "tap 320 621", "type " + email, Send };

    // What the host printed: first the start, then one piece for each command it ran.
    public string[] Run(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Host.dll"), "--data", Data })
            start.ArgumentList.Add(arg);
        start.Environment["http_proxy"] = "http://127.0.0.1:" + port;
        using Process host = Process.Start(start);
        host.StandardInput.Write(string.Join("\n", commands));
        // Closing input ends the host's command stream; output is read to its end before waiting,
        // so a full output pipe cannot block the host.
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return output.Split("\n> ");
    }

    public static string[] Lines(string output, string start) => output.Split('\n').Where(l => l.StartsWith(start)).ToArray();

    /// <summary>
    /// Takes the fifth space-separated field of the first line starting with "  airPlane " and the
    /// part before its comma: "  airPlane x 120.5,300" gives 120.5, parsed with the invariant
    /// culture.
    /// </summary>
    public static float PlaneX(string step) => float.Parse(Lines(step, "  airPlane ")[0].Split(' ')[4].Split(',')[0], CultureInfo.InvariantCulture);

    public void Dispose()
    {
        Stop();
        Directory.Delete(Data, true);
        Directory.Delete(Content, true);
    }
}
