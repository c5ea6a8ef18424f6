// The local stand-in for the video site's services, so that the program and its tests run without the site.
// The library requests every service URL https://HOST/PATH as BASE/HOST/PATH (Utility.ServiceUrl), so it serves:
//   GET  /live.nicovideo.jp/watch/{lv}                         the watch page with its embedded data
//   GET  /live2.nicovideo.jp/watch/{lv}/programinfo            the program info
//   GET  /live2.nicovideo.jp/api/v1/use/nickname?userId={id}   the nickname lookup
//   the watch WebSocket /ws/watch/{lv}?user={id} and the comment WebSocket /ws/comment, whose URLs it hands out itself
//   GET  /translate.googleapis.com/translate_a/single?q=..     the translation service (gives the text back)
//   POST /stub/end/{lv}                                        ends a broadcast (its viewers get "disconnect")
// Any broadcast id lvNNN exists from its first request. Any session is accepted and names its user: a value
// user_session_NNN_... is user NNN, any other value a number derived from it. Broadcasts, users and the comments
// that clients post are kept in memory only.
// Start: dotnet run --project stubs/server -- --urls http://127.0.0.1:5080
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Channels;

var app = WebApplication.CreateBuilder(args).Build();
app.UseWebSockets();
_ = Site.Ping();

app.MapGet("/live.nicovideo.jp/watch/{lv}", (string lv, HttpContext ctx) =>
{
    var b = Site.Live(lv);
    if (b == null) return Results.NotFound();
    var user = Site.UserOf(ctx.Request.Cookies["user_session"]);
    var data = new
    {
        site = new
        {
            locale = "ja-jp", serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), frontendVersion = "1", apiBaseUrl = "", frontendId = 9,
            relive = new { apiBaseUrl = "", webSocketUrl = b.Ended ? "" : $"ws://{ctx.Request.Host}/ws/watch/{lv}?user={user}", csrfToken = "" }
        },
        user = new { id = user, nickname = Site.Nickname(user), isLoggedIn = true, accountType = "standard", isOperator = false, isBroadcaster = user == b.Owner, premiumOrigin = "" },
        program = new
        {
            nicoliveProgramId = lv, reliveProgramId = lv, providerType = "community", visualProviderType = "community",
            title = "broadcast " + lv, description = "", status = b.Ended ? "ENDED" : "ON_AIR",
            openTime = b.Begin, beginTime = b.Begin, vposBaseTime = b.Begin, endTime = b.End, scheduledEndTime = b.End,
            supplier = new { name = Site.Nickname(b.Owner), pageUrl = "", programProviderId = b.Owner, level = 1, accountType = "standard" },
            allegation = new { commentAllegationApiUrl = "" }
        },
        socialGroup = new { type = "community", id = b.Community, name = "community " + b.Community, description = "", thumbnailImageUrl = "", thumbnailSmallImageUrl = "", level = 1, isFollowed = false, isJoined = false },
        access_token = new { trustedChildOrigin = "" }
    };
    // The JSON text escapes <, >, & and quotes inside strings, so the attribute needs only &quot; for its own quotes.
    var html = "<!DOCTYPE html><html lang=\"ja\"><head><meta charset=\"utf-8\"><title>broadcast " + lv + "</title></head><body>"
        + "<script id=\"embedded-data\" data-props=\"" + Site.Json(data).Replace("\"", "&quot;") + "\"></script>"
        + "<a href=\"/community/" + b.Community + "\" target=\"_blank\" rel=\"noopener\">community " + b.Community + "</a></body></html>";
    return Results.Content(html, "text/html; charset=utf-8");
});

app.MapGet("/live2.nicovideo.jp/watch/{lv}/programinfo", (string lv, HttpContext ctx) =>
{
    var b = Site.Live(lv);
    if (b == null) return Results.Content(Site.Json(new { meta = new { status = 404, errorCode = "NOT_FOUND", errorMessage = "番組が見つかりません" } }), "application/json", null, 404);
    var uri = $"ws://{ctx.Request.Host}/ws/comment";
    return Results.Content(Site.Json(new
    {
        meta = new { status = 200, errorCode = "OK" },
        data = new
        {
            title = "broadcast " + lv, description = "", isMemberOnly = false, vposBaseAt = b.Begin, beginAt = b.Begin, endAt = b.End,
            status = b.Ended ? "ended" : "onAir", categories = new string[0],
            rooms = new[] { new { id = 0, name = "アリーナ", webSocketUri = uri, xmlSocketUri = uri, threadId = b.Thread } },
            isUserNicocioAdsEnabled = false,
            socialGroup = new { id = b.Community, name = "community " + b.Community, type = "community", communityLevel = 1, thumbnailUrl = "" },
            broadcaster = new { id = b.Owner, name = Site.Nickname(b.Owner) },
            streamSetting = new { maxQuality = "", orientation = "Landscape" }
        }
    }), "application/json");
});

app.MapGet("/live2.nicovideo.jp/api/v1/use/nickname", (string userId) =>
    Results.Content(Site.Nickname(userId) is string name
        ? Site.Json(new { data = new { id = userId, nickname = name } })
        : Site.Json(new { error = new { code = "NOT_FOUND", messages = "no such user" } }), "application/json"));

// Stand-in for the web translation service that Form1.Translate calls: the text comes back untranslated.
app.MapGet("/translate.googleapis.com/translate_a/single", (string q) =>
    Results.Content(JsonSerializer.Serialize(new[] { new[] { new[] { q, q } } }), "application/json"));

app.MapPost("/stub/end/{lv}", (string lv) =>
{
    var b = Site.Live(lv);
    if (b == null) return Results.NotFound();
    lock (b)
    {
        b.Ended = true;
        b.End = Site.Now();
        foreach (var w in b.Watchers) Site.Disconnect(w);
        b.Watchers.Clear();
    }
    return Results.Ok();
});

// The watch socket: startWatching, pong, keepSeat and postComment from the client; ping every 30 seconds.
app.Map("/ws/watch/{lv}", async (string lv, HttpContext ctx) =>
{
    var b = Site.Live(lv);
    if (b == null || !ctx.WebSockets.IsWebSocketRequest) { ctx.Response.StatusCode = 400; return; }
    string user = ctx.Request.Query["user"], host = ctx.Request.Host.Value;
    var peer = new Peer(await ctx.WebSockets.AcceptWebSocketAsync());
    try
    {
        for (string m; (m = await peer.Receive()) != null;)
        {
            using var doc = Site.Parse(m);
            var type = doc?.RootElement.TryGetProperty("type", out var t) == true ? t.GetString() : null;
            if (type == "startWatching") Site.Start(b, peer, user, host);
            else if (type == "postComment" && doc.RootElement.TryGetProperty("data", out var data)) Site.Post(b, peer, user, data);
        }
    }
    finally
    {
        lock (b) b.Watchers.Remove(peer);
        await peer.Close();
    }
});

// The comment socket: {"thread":{"thread":ID,"res_from":N,...}} answers with the thread, then the past comments from
// res_from (N > 0: from comment N; N < 0: the last -N; 0: none), then each new comment of that thread.
app.Map("/ws/comment", async (HttpContext ctx) =>
{
    if (!ctx.WebSockets.IsWebSocketRequest) { ctx.Response.StatusCode = 400; return; }
    var peer = new Peer(await ctx.WebSockets.AcceptWebSocketAsync());
    Live b = null;
    try
    {
        for (string m; (m = await peer.Receive()) != null;)
        {
            using var doc = Site.Parse(m);
            if (b != null || doc?.RootElement.TryGetProperty("thread", out var req) != true) continue;
            var thread = req.GetProperty("thread").GetString();
            int resFrom = req.TryGetProperty("res_from", out var r) ? r.GetInt32() : 0;
            b = Site.ByThread(thread);
            if (b == null) { peer.Send(Site.Json(new { thread = new { resultcode = 1, thread } })); continue; }
            lock (b)
            {
                int count = b.Chats.Count;
                int start = resFrom < 0 ? Math.Max(0, count + resFrom) : resFrom > 0 ? Math.Min(count, resFrom - 1) : count;
                peer.Send(Site.Json(new { thread = new { resultcode = 0, thread, last_res = count, ticket = "0x" + Random.Shared.Next().ToString("x8"), revision = 1, server_time = Site.Now() } }));
                for (int i = start; i < count; i++) peer.Send(b.Chats[i]);
                b.Readers.Add(peer);
            }
        }
    }
    finally
    {
        if (b != null) lock (b) b.Readers.Remove(peer);
        await peer.Close();
    }
});

app.Run();

class Live
{
    public string Id, Thread, Owner, Community;
    public long Begin, End;
    public bool Ended;
    public readonly List<string> Chats = new();            // each {"chat":{...}}; comment number = index + 1
    public readonly List<Peer> Watchers = new(), Readers = new();
    public readonly HashSet<string> Viewers = new();
}

static class Site
{
    static readonly ConcurrentDictionary<string, Live> lives = new();
    static readonly ConcurrentDictionary<string, string> users = new();   // user id -> nickname
    static int threads = 1000000000;

    public static long Now() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    public static string Json(object o) => JsonSerializer.Serialize(o);

    public static JsonDocument Parse(string text)
    {
        try { return JsonDocument.Parse(text); } catch (JsonException) { return null; }
    }

    public static Live Live(string lv)
    {
        if (lv == null || !Regex.IsMatch(lv, @"^lv\d+$")) return null;
        return lives.GetOrAdd(lv, id =>
        {
            var b = new Live { Id = id, Thread = Interlocked.Increment(ref threads).ToString(), Owner = id.Substring(2), Community = "co" + id.Substring(2), Begin = Now() };
            b.End = b.Begin + 3600;
            users.TryAdd(b.Owner, "user" + b.Owner);
            return b;
        });
    }

    public static Live ByThread(string thread) => lives.Values.FirstOrDefault(b => b.Thread == thread);

    public static string UserOf(string session)
    {
        var m = Regex.Match(session ?? "", @"^user_session_(\d+)_");
        string id;
        if (m.Success) id = m.Groups[1].Value;
        else
        {
            uint h = 2166136261;
            foreach (char c in session ?? "") h = (h ^ c) * 16777619;
            id = (10000000 + h % 90000000).ToString();
        }
        users.TryAdd(id, "user" + id);
        return id;
    }

    public static string Nickname(string id) => id != null && users.TryGetValue(id, out var n) ? n : null;

    public static void Start(Live b, Peer peer, string user, string host)
    {
        lock (b)
        {
            if (b.Ended) { Disconnect(peer); return; }
            peer.Send(Json(new { type = "seat", data = new { keepIntervalSec = 30 } }));
            peer.Send(Json(new { type = "room", data = new { name = "アリーナ", messageServer = new { uri = $"ws://{host}/ws/comment", type = "niwavided" }, threadId = b.Thread, yourPostKey = Hash(b.Thread + ":" + user), isFirst = true, waybackkey = "" } }));
            peer.Send(Json(new { type = "schedule", data = new { begin = Iso(b.Begin), end = Iso(b.End) } }));
            b.Watchers.Add(peer);
            b.Viewers.Add(user);
            Statistics(b);
        }
    }

    public static void Post(Live b, Peer peer, string user, JsonElement d)
    {
        var text = Text(d, "text") ?? "";
        int vpos = d.TryGetProperty("vpos", out var v) && v.TryGetInt32(out var n) ? n : 0;
        bool anonymous = d.TryGetProperty("isAnonymous", out var a) && a.ValueKind == JsonValueKind.True;
        var mail = string.Join(" ", new[] { anonymous ? "184" : null, Text(d, "position"), Text(d, "size"), Text(d, "color") }.Where(s => !string.IsNullOrEmpty(s)));
        var now = DateTimeOffset.UtcNow;
        lock (b)
        {
            var chat = Json(new { chat = new { thread = b.Thread, no = b.Chats.Count + 1, vpos, date = now.ToUnixTimeSeconds(), date_usec = now.Millisecond * 1000, mail, user_id = anonymous ? Hash(user + ":" + b.Id) : user, premium = 0, anonymity = anonymous ? 1 : 0, content = text } });
            b.Chats.Add(chat);
            foreach (var r in b.Readers) r.Send(chat);
            peer.Send(Json(new { type = "postCommentResult", data = new { chat = new { content = text, mail, anonymity = anonymous ? 1 : 0, restricted = false } } }));
            Statistics(b);
        }
    }

    public static void Disconnect(Peer peer)
    {
        peer.Send(Json(new { type = "disconnect", data = new { reason = "END_PROGRAM" } }));
        peer.End();
    }

    public static async Task Ping()
    {
        using var timer = new PeriodicTimer(TimeSpan.FromSeconds(30));
        while (await timer.WaitForNextTickAsync())
            foreach (var b in lives.Values)
                lock (b) foreach (var w in b.Watchers) w.Send(Json(new { type = "ping" }));
    }

    static void Statistics(Live b)
    {
        var s = Json(new { type = "statistics", data = new { viewers = b.Viewers.Count, comments = b.Chats.Count, adPoints = 0, giftPoints = 0 } });
        foreach (var w in b.Watchers) w.Send(s);
    }

    static string Text(JsonElement d, string name) => d.TryGetProperty(name, out var p) ? p.GetString() : null;
    static string Iso(long t) => DateTimeOffset.FromUnixTimeSeconds(t).ToOffset(TimeSpan.FromHours(9)).ToString("yyyy-MM-dd'T'HH:mm:sszzz");
    static string Hash(string s) => Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant().Substring(0, 27);
}

// One WebSocket; what is sent goes out in order through a queue, so several threads can send to it.
class Peer
{
    readonly WebSocket ws;
    readonly Channel<string> queue = Channel.CreateUnbounded<string>();
    readonly Task pump;

    public Peer(WebSocket ws) { this.ws = ws; pump = Pump(); }

    public void Send(string message) => queue.Writer.TryWrite(message);

    // Sends what is queued, then closes the socket.
    public void End() => queue.Writer.TryComplete();

    public Task Close() { End(); return pump; }

    async Task Pump()
    {
        try
        {
            await foreach (var m in queue.Reader.ReadAllAsync())
                await ws.SendAsync(Encoding.UTF8.GetBytes(m), WebSocketMessageType.Text, true, CancellationToken.None);
            if (ws.State == WebSocketState.Open || ws.State == WebSocketState.CloseReceived)
                await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
        }
        catch (Exception) { }
    }

    public async Task<string> Receive()
    {
        var buffer = new byte[8192];
        using var text = new MemoryStream();
        while (true)
        {
            WebSocketReceiveResult r;
            try { r = await ws.ReceiveAsync(buffer, CancellationToken.None); } catch (Exception) { return null; }
            if (r.MessageType == WebSocketMessageType.Close) return null;
            text.Write(buffer, 0, r.Count);
            if (r.EndOfMessage) return Encoding.UTF8.GetString(text.ToArray());
        }
    }
}
