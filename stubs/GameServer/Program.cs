// Stand-in for the game's server: a small HTTP server on 127.0.0.1 that answers Pause's POST to
// /_esc/GetServerData.php with the JSON of ServerData.json beside it.
// Usage: GameServer [PORT] (8765 without it).
using System;
using System.IO;
using System.Net;
using System.Text;

public static class Program
{
    public static void Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : "8765";
        byte[] data = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "ServerData.json"));
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerResponse response = context.Response;
            if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/_esc/GetServerData.php")
            {
                response.ContentType = "application/json; charset=utf-8";
                response.OutputStream.Write(data, 0, data.Length);
            }
            else
            {
                response.StatusCode = 404;
                byte[] body = Encoding.UTF8.GetBytes("not found");
                response.OutputStream.Write(body, 0, body.Length);
            }
            response.Close();
        }
    }
}
