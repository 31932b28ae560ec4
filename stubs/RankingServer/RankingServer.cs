// Stand-in for the game's ranking server (SetScore.asp, GetRanking.asp): a small HTTP server on 127.0.0.1
// that keeps the submitted scores in a file and answers the ranking query from them, best score first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class RankingServer : IDisposable
{
    class Entry { public int rank { get; set; } public int kill { get; set; } public float score { get; set; } }

    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
    readonly string file;
    public readonly string Address;

    /// <summary>Listens on a free port of 127.0.0.1; the table is kept in the file, read from it at start.</summary>
    public RankingServer(string file)
    {
        this.file = file;
        if (File.Exists(file)) entries = JsonSerializer.Deserialize<Dictionary<string, Entry>>(File.ReadAllText(file));
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Address = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Address + "/");
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            string body = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.OutputStream.Write(bytes ?? new byte[0], 0, bytes?.Length ?? 0);
            context.Response.Close();
        }
    }

    string Answer(string path, System.Collections.Specialized.NameValueCollection query)
    {
        lock (entries)
        {
            if (path.EndsWith("/SetScore.asp", StringComparison.OrdinalIgnoreCase))
            {
                string id = query["id"];
                if (string.IsNullOrEmpty(id)) return "0";
                entries[id] = new Entry
                {
                    rank = (int)float.Parse(query["Rank"] ?? "0", CultureInfo.InvariantCulture),
                    score = float.Parse(query["Score"] ?? "0", CultureInfo.InvariantCulture),
                    kill = (int)float.Parse(query["Kills"] ?? "0", CultureInfo.InvariantCulture)
                };
                File.WriteAllText(file, JsonSerializer.Serialize(entries));
                return "1";
            }
            if (path.EndsWith("/GetRanking.asp", StringComparison.OrdinalIgnoreCase))
            {
                var rows = (query["ids"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Distinct()
                    .Select(id => (id, e: entries.TryGetValue(id, out Entry e) ? e : new Entry()))
                    .OrderByDescending(r => r.e.score)
                    .Select(r => new Dictionary<string, object> { ["id"] = r.id, ["rank"] = r.e.rank, ["kill"] = r.e.kill, ["score"] = r.e.score });
                return JsonSerializer.Serialize(new Dictionary<string, object> { ["data"] = rows.ToList() });
            }
            return null;
        }
    }

    public void Dispose() { listener.Close(); }
}
