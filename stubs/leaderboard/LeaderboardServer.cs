// Plain stand-in for the game's leaderboard web server, not the real one: it keeps each device's
// best score in memory and answers the paths the game's scripts call, on 127.0.0.1 only.
// Start: dotnet run --project stubs/leaderboard -- PORT (8071 when none is given).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

/// <summary>
/// Serve takes requests one at a time on a background thread and hands each unescaped path, split
/// into segments, to Answer under a lock on the games table. A save keeps one entry per device in
/// each game with its highest score, and an index request returns ranked rows as XML.
/// </summary>
public class LeaderboardServer
{
    class Entry
    {
        public string device, name, level;
        public int score;
    }

    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, List<Entry>> games = new Dictionary<string, List<Entry>>();

    public LeaderboardServer(int port) { listener.Prefixes.Add("http://127.0.0.1:" + port + "/"); }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8071;
        new LeaderboardServer(port).Start();
        Console.WriteLine("leaderboard stand-in on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Close(); }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            string body = "";
            try
            {
                lock (games) body = Answer(context.Request.Url.AbsolutePath.Split('/').Select(Uri.UnescapeDataString).ToArray());
            }
            catch (FormatException)
            {
                context.Response.StatusCode = 400;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    // /leaderboardudid/savedata/{game}/{device}/{name in base64, escaped}/{score}/{level}/...
    // /leaderboardudid/index/{game}/{device}/{any}/{from}/{count}; any other path answers 200.
    string Answer(string[] path)
    {
        if (path.Length < 8 || path[1] != "leaderboardudid") return "";
        List<Entry> board;
        if (!games.TryGetValue(path[3], out board)) games[path[3]] = board = new List<Entry>();
        if (path[2] == "savedata")
        {
            Entry entry = board.FirstOrDefault(e => e.device == path[4]);
            if (entry == null) board.Add(entry = new Entry { device = path[4] });
            entry.name = Encoding.UTF8.GetString(Convert.FromBase64String(path[5]));
            entry.score = Math.Max(entry.score, int.Parse(path[6]));
            entry.level = path[7];
            return "";
        }
        if (path[2] != "index") return "";
        return Index(board, path[4], int.Parse(path[6]), int.Parse(path[7]));
    }

    // From -1: the rows around the device's rank, count on each side; otherwise count rows from rank from.
    static string Index(List<Entry> board, string device, int from, int count)
    {
        List<Entry> ranked = board.OrderByDescending(e => e.score).ToList();
        int first = from - 1, last = from + count - 2;
        if (from == -1)
        {
            int mine = ranked.FindIndex(e => e.device == device);
            first = Math.Max(0, mine - count);
            last = mine < 0 ? -1 : mine + count;
        }
        XElement rows = new XElement("leaderboard");
        for (int i = Math.Max(0, first); i <= last && i < ranked.Count; i++)
        {
            rows.Add(new XElement("id", new XElement("rank", i + 1), new XElement("username", ranked[i].name),
                new XElement("score", ranked[i].score), new XElement("level", ranked[i].level)));
        }
        return rows.ToString();
    }
}
