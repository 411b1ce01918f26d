// Stand-in for the roadshow's event-data server: serves the files under its content folder by URL
// path and takes the slides requests of app/baserequest.php. The mail it would send is written to
// app/requests.txt beside the requests: stand-in for the mail server.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class EventServer
{
    readonly HttpListener listener = new HttpListener();
    readonly string content;
    volatile bool stopped;

    // Requests through a proxy keep their own host name, so the prefix takes any host.
    public EventServer(int port, string contentFolder)
    {
        content = Path.GetFullPath(contentFolder);
        listener.Prefixes.Add($"http://+:{port}/");
    }

    public static void Main(string[] args)
    {
        int i = Array.IndexOf(args, "--port");
        int port = i >= 0 ? int.Parse(args[i + 1]) : 8080;
        i = Array.IndexOf(args, "--content");
        new EventServer(port, i >= 0 ? args[i + 1] : Path.Combine(AppContext.BaseDirectory, "content")).Start();
        Console.WriteLine($"event server on port {port}");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        stopped = true;
        listener.Close();
    }

    void Serve()
    {
        while (!stopped)
            try
            {
                Answer(listener.GetContext());
            }
            catch (Exception e) when (!stopped)
            {
                Console.WriteLine(e.Message);
            }
            catch (Exception)
            {
            }
    }

    void Answer(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath;
        string file = Path.Combine(content, path.TrimStart('/'));
        byte[] body;
        if (path == "/app/baserequest.php")
            body = Encoding.UTF8.GetBytes(SlidesRequest(context.Request.QueryString));
        else if (File.Exists(file))
            body = File.ReadAllBytes(file);
        else
        {
            context.Response.StatusCode = 404;
            body = Encoding.UTF8.GetBytes("not found");
        }
        context.Response.OutputStream.Write(body);
        context.Response.Close();
    }

    // Records the request; the slides of a talk still to come are sent once it is over, else at once.
    string SlidesRequest(NameValueCollection query)
    {
        string client = query["clientmail"], presentor = query["presentormail"];
        if (!long.TryParse(query["ptime"], out long ptime) || string.IsNullOrEmpty(client) || string.IsNullOrEmpty(presentor))
            return "incomplete request";
        string requests = Path.Combine(content, "app", "requests.txt");
        File.AppendAllText(requests, $"request ptime={ptime} clientmail={client} presentormail={presentor} name={query["name"]} position={query["position"]} firma={query["firma"]}\n");
        if (DateTimeOffset.FromUnixTimeSeconds(ptime) > DateTimeOffset.UtcNow)
            return "storingrequest";
        File.AppendAllText(requests, $"mail to {presentor}: {query["name"]} ({query["position"]}, {query["firma"]}, {client}) asks for the slides of your talk.\n");
        return "sendingmail";
    }
}
