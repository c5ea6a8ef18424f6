// The local stand-in for the video site's services, so that the program and its tests run without the site.
// The library requests every service URL https://HOST/PATH as BASE/HOST/PATH (Utility.ServiceUrl), so it serves:
//   GET  /live.nicovideo.jp/watch/{lv}                         the watch page with its embedded data
//   GET  /live2.nicovideo.jp/watch/{lv}/programinfo            the program info
//   GET  /live2.nicovideo.jp/api/v1/use/nickname?userId={id}   the nickname lookup
//   the watch WebSocket /ws/watch/{lv}?user={id} and the comment WebSocket /ws/comment, whose URLs it hands out itself
//   GET  /translate.googleapis.com/translate_a/single?q=..     the translation service (gives the text back)
//   POST /stub/end/{lv}                                        ends a broadcast (its viewers get "disconnect")
//   GET  /ext.nicovideo.jp/api/getthumbinfo/{id}               uploaded video's info
//   the broadcaster's requests (auth servers, owner comments, ...): see their block below
//   the speech program on TCP --speech-port (default 50001);   GET /stub/speech lists what it was told
//   GET  /update.example/rss.xml                                the program's update feed; POST /stub/release adds to it
//   POST /stub/drop/{lv}?socket=watch|comment                  drops a broadcast's sockets (both without ?socket)
//                                                              without ending it, as a lost connection does
//   GET  /live2.nicovideo.jp/unama/tool/v2/onairs/user         the broadcast the session's user is on air with
//   GET  /{auth}/service/programs/{lv}/wsendpoint, /ssng       the program's auth servers (OAuth2), below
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
using System.Xml.Linq;

var app = WebApplication.CreateBuilder(args).Build();
app.UseWebSockets();
_ = Site.Ping();

app.MapGet("/live.nicovideo.jp/watch/{lv}", (string lv, HttpContext ctx) =>
{
    // watch/coNNN (or chNNN) is the page of that community's running broadcast.
    var b = Site.Live(lv) ?? Site.Lives.Where(x => x.Community == lv && !x.Ended).MaxBy(x => x.Begin);
    if (b == null) return Results.NotFound();
    lv = b.Id;
    var user = Site.UserOf(ctx.Request.Cookies["user_session"]);
    var data = new
    {
        site = new
        {
            locale = "ja-jp", serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), frontendVersion = "1", apiBaseUrl = "", frontendId = 9,
            relive = new { apiBaseUrl = "", webSocketUrl = b.Ended ? "" : $"ws://{ctx.Request.Host}/ws/watch/{lv}?user={user}", csrfToken = "" }
        },
        user = new { id = user, nickname = Site.Nickname(user), isLoggedIn = true, accountType = Site.Premium.ContainsKey(user) ? "premium" : "standard", isOperator = false, isBroadcaster = user == b.Owner, premiumOrigin = "" },
        program = new
        {
            nicoliveProgramId = lv, reliveProgramId = lv, providerType = "community", visualProviderType = "community",
            title = b.Title, description = b.Description, status = b.Ended ? "ENDED" : b.Started ? "ON_AIR" : "RELEASED",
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
            title = b.Title, description = b.Description, isMemberOnly = false, vposBaseAt = b.Begin, beginAt = b.Begin, endAt = b.End,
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
    Site.End(b);
    return Results.Ok();
});

// Drops the broadcast's watch and/or comment sockets without a "disconnect" message: the broadcast goes on.
app.MapPost("/stub/drop/{lv}", (string lv, string socket) =>
{
    var b = Site.Live(lv);
    if (b == null) return Results.NotFound();
    lock (b)
    {
        if (socket != "comment") { foreach (var w in b.Watchers) w.End(); b.Watchers.Clear(); }
        if (socket != "watch") { foreach (var r in b.Readers) r.End(); b.Readers.Clear(); }
    }
    return Results.Ok();
});

// The broadcast the session's user is on air with, if any (the newest of their running broadcasts).
app.MapGet("/live2.nicovideo.jp/unama/tool/v2/onairs/user", (HttpContext ctx) =>
{
    var b = Site.OnAirOf(Site.UserOf(ctx.Request.Headers["X-niconico-session"]));
    return b == null
        ? Results.Content(Site.Json(new { meta = new { status = 404, errorCode = "NOT_FOUND" } }), "application/json", null, 404)
        : Results.Content(Site.Json(new { meta = new { status = 200, errorCode = "OK" }, data = new { programId = b.Id } }), "application/json");
});

// The program's auth servers (OAuth2 under ServerBalancer's hosts auth1-3.example/service), as a plain stand-in:
// any session is accepted (X-niconico-session names the user), answers are {"meta":{"status":"200"},"data":...}.
// The connection's routes: the watch socket address of a broadcast, and its broadcaster's NG words.
app.MapGet("/{auth}/service/programs/{lv}/wsendpoint", (string lv, HttpContext ctx) =>
{
    var b = Site.Live(lv);
    if (b == null || b.Ended) return Results.Content(Site.Json(new { meta = new { status = "404", errorCode = "NOT_FOUND" } }), "application/json", null, 404);
    var user = Site.UserOf(ctx.Request.Headers["X-niconico-session"]);
    return Results.Content(Site.Json(new { meta = new { status = "200" }, data = new { url = $"ws://{ctx.Request.Host}/ws/watch/{lv}?user={user}" } }), "application/json");
});

app.MapGet("/{auth}/service/programs/{lv}/ssng", (string lv) =>
{
    var b = Site.Live(lv);
    if (b == null) return Results.Content(Site.Json(new { meta = new { status = "404", errorCode = "NOT_FOUND" } }), "application/json", null, 404);
    var list = VideoSite.Ng.GetOrAdd(lv, _ => new List<VideoSite.NgEntry>());
    lock (list) return Results.Content(Site.Json(new { meta = new { status = "200" }, data = list.ToArray() }), "application/json");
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
// res_from (N > 0: from comment N; N < 0: the last -N; 0: none), then each new comment of that thread ("yourpost":1 on those of the reader's user).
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
            peer.User = req.TryGetProperty("user_id", out var userId) ? userId.GetString() : null;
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

// ---- The library's video, mylist, NG list, extension and image calls (nicoVideo, nicomovie, nicoWebAPI) ----
//   POST /stub/video/{id}?title=..&type=m|s|v                 uploads a video (the body is its file), id smNNN
//   GET  /www.nicovideo.jp/api/getflv/{id}                     its addresses: thread_id, url, ms (error=invalid_v1 when unknown);
//                                                              it and the file need a signed-in user (user_session cookie)
//   GET  /www.nicovideo.jp/watch/{id}                          its watch page (a download visits it first)
//   GET  /smile.nicovideo.jp/smile?{type}={id}                 the video file
//   POST /msg.nicovideo.jp/10/api/                             its comments: <thread res_from [when waybackkey]/> reads,
//                                                              <chat thread vpos mail>text</chat> posts one
//   GET  /watch.live.nicovideo.jp/api/getwaybackkey?thread=N   the key a read of the past (when) needs; signed-in users only
//   GET  /www.nicovideo.jp/api/mylistgroup/list, POST /www.nicovideo.jp/api/mylistgroup/{add|update|delete},
//   POST /www.nicovideo.jp/api/{deflist|mylist}/{list|add|move}   the signed-in user's mylists
//   GET  /live2.nicovideo.jp/watch/{lv}/extension              the free extensions the broadcaster may still take
//   GET|POST|DELETE /live2.nicovideo.jp/unama/tool/v2/programs/{lv}/ssng   the broadcaster's NG list
//   GET  /secure-dcdn.cdn.nimg.jp/{*path}                      icons (users' and others): a bitmap coloured after its path
app.MapPost("/stub/video/{id}", async (string id, string title, string type, HttpContext ctx) =>
{
    if (!Regex.IsMatch(id, @"^(sm|nm|so)\d+$")) return Results.BadRequest();
    using var body = new MemoryStream();
    await ctx.Request.Body.CopyToAsync(body);
    VideoSite.Upload(id, title ?? id, string.IsNullOrEmpty(type) ? "m" : type, body.ToArray());
    return Results.Ok();
});

app.MapGet("/www.nicovideo.jp/api/getflv/{id}", (string id, HttpRequest req) =>
    Results.Text(req.Cookies["user_session"] == null ? "error=not_login" : VideoSite.Videos.TryGetValue(id, out var v)
        ? $"thread_id={v.Thread}&url={Uri.EscapeDataString($"http://smile.nicovideo.jp/smile?{v.Type}={v.Id}")}&ms={Uri.EscapeDataString("http://msg.nicovideo.jp/10/api/")}&done=true"
        : "error=invalid_v1"));

app.MapGet("/www.nicovideo.jp/watch/{id}", (string id) =>
    VideoSite.Videos.TryGetValue(id, out var v) ? Results.Content($"<!DOCTYPE html><html><head><title>{System.Net.WebUtility.HtmlEncode(v.Title)}</title></head><body></body></html>", "text/html; charset=utf-8") : Results.NotFound());

app.MapGet("/smile.nicovideo.jp/smile", (HttpRequest req) =>
{
    var q = req.Query.FirstOrDefault();
    if (req.Cookies["user_session"] == null) return Results.StatusCode(403);
    return VideoSite.Videos.TryGetValue(q.Value.ToString(), out var v) && v.Type == q.Key ? Results.Bytes(v.Data, "application/octet-stream") : Results.NotFound();
});

app.MapPost("/msg.nicovideo.jp/10/api", async (HttpRequest req) =>
    Results.Content(VideoSite.Message(await new StreamReader(req.Body).ReadToEndAsync(), req.Cookies["user_session"]), "text/xml; charset=utf-8"));

app.MapGet("/watch.live.nicovideo.jp/api/getwaybackkey", (string thread, HttpContext ctx) =>
    ctx.Request.Cookies["user_session"] is string s ? Results.Text("waybackkey=" + VideoSite.WaybackKey(thread, Site.UserOf(s))) : Results.Text("error=notlogin"));

app.MapGet("/www.nicovideo.jp/api/mylistgroup/list", (HttpContext ctx) => VideoSite.Mylist(ctx, "list", "mylistgroup", null));
app.MapPost("/www.nicovideo.jp/api/mylistgroup/{op}", async (string op, HttpContext ctx) => VideoSite.Mylist(ctx, op, "mylistgroup", await ctx.Request.ReadFormAsync()));
app.MapPost("/www.nicovideo.jp/api/{list:regex(^(deflist|mylist)$)}/{op}", async (string list, string op, HttpContext ctx) => VideoSite.Mylist(ctx, op, list, await ctx.Request.ReadFormAsync()));

app.MapGet("/live2.nicovideo.jp/watch/{lv}/extension", (string lv, HttpContext ctx) =>
{
    var b = Site.Live(lv);
    if (b == null || Site.UserOf(ctx.Request.Cookies["user_session"]) != b.Owner) return VideoSite.Meta(b == null ? 404 : 403, b == null ? "NOT_FOUND" : "FORBIDDEN");
    var methods = new List<object>();
    lock (b)
        if (!b.Ended)
            for (long m = 30; (b.End - b.Begin) / 60 + m <= VideoSite.MaxMinutes; m += 30) methods.Add(new { type = "free", minutes = m });
    return Results.Content(Site.Json(new { meta = new { status = 200, errorCode = "OK" }, data = new { methods } }), "application/json");
});

app.MapMethods("/live2.nicovideo.jp/unama/tool/v2/programs/{lv}/ssng", new[] { "GET", "POST", "DELETE" }, async (string lv, HttpContext ctx) =>
{
    var b = Site.Live(lv);
    if (b == null || Site.UserOf(ctx.Request.Headers["X-niconico-session"]) != b.Owner) return VideoSite.Meta(b == null ? 404 : 403, b == null ? "NOT_FOUND" : "FORBIDDEN");
    var list = VideoSite.Ng.GetOrAdd(lv, _ => new List<VideoSite.NgEntry>());
    List<VideoSite.NgEntry> added = null;
    if (ctx.Request.Method == "POST")
    {
        using var doc = Site.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
        if (doc?.RootElement.ValueKind != JsonValueKind.Array) return VideoSite.Meta(400, "INVALID_PARAMETER");
        added = doc.RootElement.EnumerateArray().Select(e => new VideoSite.NgEntry(Interlocked.Increment(ref VideoSite.NgIds), e.GetProperty("type").GetString(), e.GetProperty("body").GetString())).ToList();
    }
    lock (list)
    {
        if (added != null) list.AddRange(added);
        if (ctx.Request.Method == "DELETE") list.RemoveAll(e => ctx.Request.Query["id"].Contains(e.id.ToString()));
        return Results.Content(Site.Json(new { meta = new { status = 200, errorCode = "OK" }, data = added ?? list }), "application/json");
    }
});

app.MapGet("/secure-dcdn.cdn.nimg.jp/{*path}", (string path) => Results.Bytes(VideoSite.Icon(path), "image/bmp"));

// Plug-ins: the info of an uploaded video, which the requester reads (the stand-in knows no play time: 0:00). The owner
// comment they post is among the broadcaster's requests below.
app.MapGet("/ext.nicovideo.jp/api/getthumbinfo/{id}", (string id) =>
    Results.Content(VideoSite.Videos.TryGetValue(id, out var v)
        ? new XElement("nicovideo_thumb_response", new XAttribute("status", "ok"), new XElement("thumb", new XElement("video_id", v.Id), new XElement("title", v.Title),
            new XElement("length", "0:00"), new XElement("view_counter", 0), new XElement("comment_num", v.Chats.Count), new XElement("mylist_counter", 0))).ToString()
        : "<nicovideo_thumb_response status=\"fail\"><error><code>NOT_FOUND</code></error></nicovideo_thumb_response>", "text/xml; charset=utf-8"));

// Stand-in for the speech program that BouyomichanForm talks to over TCP (port --speech-port, default 50001): it reads
// each request (command 1: speed, tone, volume and voice as 16-bit values, the encoding byte, a 32-bit length, the
// text) and records the text instead of speaking it. GET /stub/speech lists what it was told, oldest first.
var spoken = new ConcurrentQueue<string>();
_ = Speech.Listen(int.Parse(app.Configuration["speech-port"] ?? "50001"), spoken);
app.MapGet("/stub/speech", () => Results.Json(spoken.ToArray()));

// The program's update feed, read by the updater window on a plain start: an RSS list of the releases posted
// with POST /stub/release?version=MAJOR.MINOR.BUILD[.REVISION]&description=TEXT, newest first. Each item links to
// its setup file, named as the updater reads it (NicoViewerMAJOR_MINOR_BUILD[_REVISION]setup.zip). None at start.
var releases = new ConcurrentStack<(string Version, string Description, DateTimeOffset Date)>();
app.MapPost("/stub/release", (string version, string description) =>
{
    if (!Regex.IsMatch(version ?? "", @"^\d+\.\d+\.\d+(\.\d+)?$")) return Results.BadRequest();
    releases.Push((version, description ?? "", DateTimeOffset.UtcNow));
    return Results.Ok();
});
app.MapGet("/update.example/rss.xml", (HttpContext ctx) =>
{
    var channel = new XElement("channel",
        new XElement("title", "NicoViewer releases"),
        new XElement("link", $"http://{ctx.Request.Host}/update.example/"),
        new XElement("description", "releases"),
        releases.Select(r => new XElement("item",
            new XElement("title", "NicoViewer " + r.Version),
            new XElement("link", $"http://{ctx.Request.Host}/update.example/NicoViewer{r.Version.Replace('.', '_')}setup.zip"),
            new XElement("description", r.Description),
            new XElement("pubDate", r.Date.ToString("r")))));
    return Results.Content(new XElement("rss", new XAttribute("version", "2.0"), channel).ToString(), "application/rss+xml; charset=utf-8");
});

// ---- Polls ----
//   GET  /live.nicovideo.jp/api/vote?v={lv}&id={N}             a viewer's answer (choice N, from 0) to the broadcast's poll;
//                                                              one answer a user, the last one counts
var votes = new ConcurrentDictionary<(string lv, string user), int>();
app.MapGet("/live.nicovideo.jp/api/vote", (string v, int id, HttpContext ctx) =>
{
    if (Site.Live(v) == null) return Results.NotFound();
    votes[(v, Site.UserOf(ctx.Request.Cookies["user_session"]))] = id;
    return Results.Text("status=ok&votes=" + votes.Count(c => c.Key.lv == v && c.Value == id));
});

// ---- Communities ----
//   GET  /com.nicovideo.jp/community/{coNNN}                  the community page: its name, its owner (user NNN, as the
//                                                              broadcasts lvNNN are theirs) and its icon, as meta tags
app.MapGet("/com.nicovideo.jp/community/{co}", (string co, HttpContext ctx) =>
{
    if (!Regex.IsMatch(co, @"^co\d+$")) return Results.NotFound();
    var enc = (Func<string, string>)System.Net.WebUtility.HtmlEncode;
    return Results.Content("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><meta property=\"og:title\" content=\"" + enc("community " + co) + "\">"
        + "<meta name=\"author\" content=\"" + enc(Site.Nickname(co.Substring(2)) ?? "user" + co.Substring(2)) + "\">"
        + $"<meta property=\"og:image\" content=\"http://{ctx.Request.Host}/secure-dcdn.cdn.nimg.jp/comm/{co}.jpg\"></head><body></body></html>", "text/html; charset=utf-8");
});

// ---- The broadcaster's requests ----
// The program's auth servers (OAuth2, under ServerBalancer's hosts auth1-3.example/service), a plain stand-in that acts
// for the account of the X-niconico-session header:
//   GET  /broadcastable                 the communities the user may broadcast in (the user's own, co{user})
//   GET  /categories                    the categories a programme may have
//   POST /programs                      takes a slot: a new 30-minute broadcast of the user, not yet started
//   PUT  /programs/{lv}/state           {"state":"start"} starts it (its 30 minutes count from now), "end" ends it
//   PUT  /programs/{lv}/extension       {"minutes":N} extends it as the site's extension offer allows; viewers get the new schedule
// The site's broadcaster tools (session in the cookie user_session or the header X-niconico-session):
//   PUT  /live2.nicovideo.jp/watch/{lv}/operator_comment         an owner comment (form text, userName, color,
//                                                                isPermanent): viewers get it as a caster comment
//   GET  /live2.nicovideo.jp/watch/{lv}/player                   whether the user may post BSP comments (the owner)
//   GET  /chikuwachan.com/api/ranking/{co}                       the ranking by viewers of the broadcasts on air
//   POST /stub/premium/{user}                                    makes a user premium (who may extend)
//   POST /stub/tag/{lv}?tag=T                                    a viewer adds tag T: viewers get the new tag list
// Only the owner may change a broadcast; others get 403.
var auth = app.MapGroup("/{server:regex(^auth\\d\\.example$)}/service");
auth.MapGet("/broadcastable", (HttpContext ctx) =>
{
    var user = Broadcaster.User(ctx);
    return Broadcaster.Ok(new[] { new { id = "co" + user, name = "community co" + user, isPenalized = false, ownerUserId = long.Parse(user), thumbnailUrl = "", smallThumbnailUrl = "", level = 1 } });
});
auth.MapGet("/categories", () => Broadcaster.Ok(new { categories = Broadcaster.Categories, optionalCategories = Broadcaster.OptionalCategories }));
auth.MapPost("/programs", async (HttpContext ctx) =>
{
    var user = Broadcaster.User(ctx);
    using var doc = Site.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
    var p = doc?.RootElement;
    string title = p.HasValue ? Site.Text(p.Value, "title") : null, community = p.HasValue ? Site.Text(p.Value, "communityId") : null, category = p.HasValue ? Site.Text(p.Value, "category") : null;
    if (string.IsNullOrEmpty(title) || title.Length > 100 || !Broadcaster.Categories.Contains(category))
        return Broadcaster.Error(400, "INVALID_PARAMETER", "タイトルかカテゴリーが正しくありません");
    if (community != "co" + user) return Broadcaster.Error(403, "NOT_BROADCASTABLE", "このコミュニティでは放送できません");
    if (Site.OnAirOf(user) != null) return Broadcaster.Error(409, "PROGRAM_ALREADY_EXISTS", "放送中の番組があります");
    var b = Site.Create(user, community, title, Site.Text(p.Value, "description"));
    if (p.Value.TryGetProperty("tags", out var tags) && tags.ValueKind == JsonValueKind.Array)
        foreach (var t in tags.EnumerateArray())
            if (Site.Text(t, "label") is string label && label != "") b.Tags.Add((label, t.TryGetProperty("isLocked", out var l) && l.ValueKind == JsonValueKind.True));
    return Broadcaster.Ok(new { id = b.Id });
});
auth.MapPut("/programs/{lv}/state", async (string lv, HttpContext ctx) =>
{
    var b = Broadcaster.Own(lv, ctx);
    if (b == null) return Broadcaster.Error(403, "FORBIDDEN", "番組の放送者ではありません");
    using var doc = Site.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
    var state = doc == null ? null : Site.Text(doc.RootElement, "state");
    if (b.Ended) return Broadcaster.Error(400, "PROGRAM_ENDED", "番組は終了しています");
    if (state == "end") Site.End(b);
    else if (state == "start" && !b.Started)
    {
        lock (b) { b.Started = true; b.Begin = Site.Now(); b.End = b.Begin + 1800; }
        Site.Schedule(b);
    }
    else if (state != "start") return Broadcaster.Error(400, "INVALID_PARAMETER", "state");
    return Broadcaster.Ok(new { });
});
auth.MapPut("/programs/{lv}/extension", async (string lv, HttpContext ctx) =>
{
    var b = Broadcaster.Own(lv, ctx);
    if (b == null) return Broadcaster.Error(403, "FORBIDDEN", "番組の放送者ではありません");
    using var doc = Site.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
    int minutes = doc != null && doc.RootElement.TryGetProperty("minutes", out var m) && m.TryGetInt32(out var n) ? n : 0;
    lock (b)
    {
        if (b.Ended || minutes <= 0 || minutes % 30 != 0 || (b.End - b.Begin) / 60 + minutes > VideoSite.MaxMinutes) return Broadcaster.Error(400, "NOT_EXTENDABLE", "延長できません");
        b.End += minutes * 60;
    }
    Site.Schedule(b);
    return Broadcaster.Ok(new { endTime = b.End });
});

app.MapPut("/live2.nicovideo.jp/watch/{lv}/operator_comment", async (string lv, HttpContext ctx) =>
{
    var b = Broadcaster.Own(lv, ctx);
    if (b == null || b.Ended) return Broadcaster.Error(403, "FORBIDDEN", "運営コメントの権限がありません");
    var form = await ctx.Request.ReadFormAsync();
    string text = form["text"], color = form["color"];
    if (string.IsNullOrEmpty(text)) return Broadcaster.Error(400, "INVALID_PARAMETER", "text");
    // "/cls" takes the permanent comment down: viewers get "/clear".
    var content = text == "/cls" ? "/clear" : (form["isPermanent"] == "true" ? "/perm " : "") + text;
    lock (b) Site.Chat(b, b.Owner, content, color ?? "", 3, false, (int)(Site.Now() - b.Begin) * 100);
    return Broadcaster.Ok(new { });
});
app.MapGet("/live2.nicovideo.jp/watch/{lv}/player", (string lv, HttpContext ctx) =>
    Site.Live(lv) is Live b ? Results.Content(Site.Json(new { isEnablePostBspComment = Broadcaster.User(ctx) == b.Owner ? "1" : "0" }), "application/json") : Results.NotFound());
app.MapGet("/chikuwachan.com/api/ranking/{co}", (string co) =>
{
    var onAir = Site.Lives.Where(x => !x.Ended && x.Started).OrderByDescending(x => x.Viewers.Count).ThenBy(x => x.Begin).ToList();
    var b = onAir.FirstOrDefault(x => x.Community == co);
    if (b == null) return Results.NotFound();
    return Results.Content(Site.Json(new { communityId = co, liveId = b.Id, rank = onAir.IndexOf(b) + 1, castingCount = onAir.Count, title = b.Title, casterId = b.Owner, caster = Site.Nickname(b.Owner), activeCount = b.Viewers.Count }), "application/json");
});
app.MapPost("/stub/tag/{lv}", (string lv, string tag) =>
{
    var b = Site.Live(lv);
    if (b == null || string.IsNullOrWhiteSpace(tag)) return Results.BadRequest();
    lock (b)
    {
        if (!b.Tags.Any(t => t.text == tag)) b.Tags.Add((tag, false));
        var m = Broadcaster.TagUpdated(b);
        foreach (var w in b.Watchers) w.Send(m);
    }
    return Results.Ok();
});
app.MapPost("/stub/premium/{user}", (string user) => { Site.Premium[user] = true; return Results.Ok(); });

app.Run();

class Live
{
    public string Id, Thread, Owner, Community, Title, Description = "";
    public long Begin, End;
    public bool Ended, Started = true;
    public readonly List<string> Chats = new();            // each {"chat":{...}}; comment number = index + 1
    public readonly List<Peer> Watchers = new(), Readers = new();
    public readonly HashSet<string> Viewers = new();
    public readonly Dictionary<string, (string Text, DateTimeOffset At)> LastPosts = new();  // each user's last post
    public readonly List<(string text, bool locked)> Tags = new();
}

// The broadcaster's side of the stand-in: who asks, whose broadcast it is, the answers in the site's shape.
static class Broadcaster
{
    public static readonly string[] Categories = { "一般(その他)", "政治", "動物", "料理", "演奏してみた", "歌ってみた", "踊ってみた", "描いてみた", "講座", "ゲーム", "動画紹介", "R18" };
    public static readonly string[] OptionalCategories = { "顔出し", "凸待ち", "クルーズ待ち", "ゲーム実況" };

    public static string User(HttpContext ctx) => Site.UserOf(ctx.Request.Headers["X-niconico-session"].FirstOrDefault() ?? ctx.Request.Cookies["user_session"]);

    // The broadcast lv when the one who asks owns it.
    public static Live Own(string lv, HttpContext ctx) => Site.Live(lv) is Live b && b.Owner == User(ctx) ? b : null;

    public static string TagUpdated(Live b) =>
        Site.Json(new { type = "tagUpdated", data = new { tags = new { items = b.Tags.Select(t => new { text = t.text, locked = t.locked, nicopediaArticleUrl = "" }), ownerLocked = false } } });

    // Whether the broadcaster's NG list (ssng) catches a comment.
    public static bool IsNg(Live b, string userId, string text, string mail)
    {
        if (!VideoSite.Ng.TryGetValue(b.Id, out var list)) return false;
        lock (list) return list.Any(n => n.type == "user" ? n.body == userId : n.type == "command" ? mail.Split(' ').Contains(n.body) : text.Contains(n.body));
    }

    public static IResult Ok(object data) => Results.Content(Site.Json(new { meta = new { status = 200, errorCode = "OK" }, data }), "application/json");

    public static IResult Error(int status, string code, string message) =>
        Results.Content(Site.Json(new { meta = new { status, errorCode = code, errorMessage = message } }), "application/json", null, status);
}

static class Site
{
    static readonly ConcurrentDictionary<string, Live> lives = new();
    static readonly ConcurrentDictionary<string, string> users = new();   // user id -> nickname
    public static readonly ConcurrentDictionary<string, bool> Premium = new();   // premium users (POST /stub/premium/{user})
    static int threads = 1000000000, programs = 900000000;

    public static long Now() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    public static string Json(object o) => JsonSerializer.Serialize(o);

    public static JsonDocument Parse(string text)
    {
        try { return JsonDocument.Parse(text); } catch (JsonException) { return null; }
    }

    public static IEnumerable<Live> Lives => lives.Values;

    public static Live Live(string lv)
    {
        if (lv == null || !Regex.IsMatch(lv, @"^lv\d+$")) return null;
        return lives.GetOrAdd(lv, id =>
        {
            var b = new Live { Id = id, Thread = Interlocked.Increment(ref threads).ToString(), Owner = id.Substring(2), Community = "co" + id.Substring(2), Title = "broadcast " + id, Begin = Now() };
            b.End = b.Begin + 3600;
            users.TryAdd(b.Owner, "user" + b.Owner);
            return b;
        });
    }

    public static Live OnAirOf(string user) => lives.Values.Where(b => b.Owner == user && !b.Ended).OrderByDescending(b => b.Begin).FirstOrDefault();

    // A broadcast that a user takes as a slot: a 30-minute one in the user's community, owned by the user.
    public static Live Create(string owner, string community, string title, string description)
    {
        var id = "lv" + Interlocked.Increment(ref programs);
        var b = new Live { Id = id, Thread = Interlocked.Increment(ref threads).ToString(), Owner = owner, Community = community, Title = title, Description = description ?? "", Begin = Now(), Started = false };
        b.End = b.Begin + 1800;
        lives[id] = b;
        return b;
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
            peer.Send(Broadcaster.TagUpdated(b));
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
        var userId = anonymous ? Hash(user + ":" + b.Id) : user;
        var now = DateTimeOffset.UtcNow;
        lock (b)
        {
            // The same text again from the same user within 5 seconds is refused: status 1 (posting in a row).
            if (b.LastPosts.TryGetValue(user ?? "", out var last) && last.Text == text && now - last.At < TimeSpan.FromSeconds(5))
            {
                peer.Send(Json(new { type = "postCommentResult", data = new { status = 1, chat = new { content = text, mail, anonymity = anonymous ? 1 : 0, restricted = true } } }));
                return;
            }
            b.LastPosts[user ?? ""] = (text, now);
            // The broadcaster's "/press show" comment is a BSP comment (premium 6); one that the broadcaster's NG list
            // catches reaches no reader, though its poster gets the usual result.
            if (!Broadcaster.IsNg(b, userId, text, mail)) Chat(b, userId, text, mail, user == b.Owner && text.StartsWith("/press show") ? 6 : 0, anonymous, vpos, user);
            peer.Send(Json(new { type = "postCommentResult", data = new { status = 0, chat = new { content = text, mail, anonymity = anonymous ? 1 : 0, restricted = false } } }));
            Statistics(b);
        }
    }

    // Adds a comment to the broadcast and sends it to its readers (the poster's own comment socket marks it as the
    // reader's own); the caller holds the lock of b.
    public static void Chat(Live b, string userId, string text, string mail, int premium, bool anonymous, int vpos, string poster = null)
    {
        var now = DateTimeOffset.UtcNow;
        var chat = Json(new { chat = new { thread = b.Thread, no = b.Chats.Count + 1, vpos, date = now.ToUnixTimeSeconds(), date_usec = now.Millisecond * 1000, mail, user_id = userId, premium, anonymity = anonymous ? 1 : 0, content = text } });
        b.Chats.Add(chat);
        foreach (var r in b.Readers) r.Send(poster != null && r.User == poster ? chat.Replace("{\"chat\":{", "{\"chat\":{\"yourpost\":1,") : chat);
    }

    public static void End(Live b)
    {
        lock (b)
        {
            b.Ended = true;
            b.End = Now();
            foreach (var w in b.Watchers) Disconnect(w);
            b.Watchers.Clear();
        }
    }

    // The new times of a broadcast (started, extended) go to its viewers.
    public static void Schedule(Live b)
    {
        lock (b) foreach (var w in b.Watchers) w.Send(Json(new { type = "schedule", data = new { begin = Iso(b.Begin), end = Iso(b.End) } }));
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

    public static string Text(JsonElement d, string name) => d.TryGetProperty(name, out var p) ? p.GetString() : null;
    static string Iso(long t) => DateTimeOffset.FromUnixTimeSeconds(t).ToOffset(TimeSpan.FromHours(9)).ToString("yyyy-MM-dd'T'HH:mm:sszzz");
    static string Hash(string s) => Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant().Substring(0, 27);
}

static class Speech
{
    public static async Task Listen(int port, ConcurrentQueue<string> spoken)
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, port);
        try { listener.Start(); }
        catch (System.Net.Sockets.SocketException e) { Console.WriteLine($"speech stand-in: port {port}: {e.Message}"); return; }
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() =>
            {
                using (client)
                using (var r = new BinaryReader(client.GetStream()))
                {
                    try
                    {
                        if (r.ReadInt16() != 1) return;
                        for (int i = 0; i < 4; i++) r.ReadInt16();
                        var encoding = r.ReadByte() == 1 ? Encoding.Unicode : Encoding.UTF8;
                        var text = encoding.GetString(r.ReadBytes(r.ReadInt32()));
                        Console.WriteLine("speech: " + text);
                        spoken.Enqueue(text);
                    }
                    catch (EndOfStreamException) { }
                }
            });
        }
    }
}

// One WebSocket; what is sent goes out in order through a queue, so several threads can send to it.
class Peer
{
    readonly WebSocket ws;
    readonly Channel<string> queue = Channel.CreateUnbounded<string>();
    readonly Task pump;

    public Peer(WebSocket ws) { this.ws = ws; pump = Pump(); }

    /// <summary>The user a comment socket reads for (its thread request's user_id).</summary>
    public string User;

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


// The videos, their comments, the users' mylists and the broadcasts' NG lists that the library's calls use.
static class VideoSite
{
    public class Video
    {
        public string Id, Title, Type, Thread;
        public byte[] Data;
        public long Created;
        public readonly List<(long date, XElement chat)> Chats = new();
    }

    public class Group
    {
        public string id, name = "", description = "", @public = "0", default_sort = "1", icon_id = "0";
        public long create_time, update_time;
        public readonly List<Item> Items = new();
    }

    public record Item(string item_id, string description, long create_time);
    public record NgEntry(int id, string type, string body);

    public const int MaxMinutes = 360;                     // a broadcast lasts six hours at most
    public static readonly ConcurrentDictionary<string, Video> Videos = new();
    public static readonly ConcurrentDictionary<string, List<NgEntry>> Ng = new();
    public static int NgIds;
    static readonly ConcurrentDictionary<string, Dictionary<string, Group>> mylists = new();   // user -> group id ("deflist" too) -> group
    static int threads = 1400000000, groups;

    public static void Upload(string id, string title, string type, byte[] data) =>
        Videos[id] = new Video { Id = id, Title = title, Type = type, Data = data, Created = Site.Now(), Thread = Interlocked.Increment(ref threads).ToString() };

    public static string WaybackKey(string thread, string user) => Key("wayback:" + thread + ":" + user);
    static string Key(string s) => Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant().Substring(0, 16);

    /// <summary>A message server request: a thread read (res_from N &gt; 0: from comment N, N &lt; 0: the last -N,
    /// of those posted before "when" when it is given with its waybackkey) or a posted chat.</summary>
    public static string Message(string body, string session)
    {
        XElement req;
        try { req = XElement.Parse(body); } catch (System.Xml.XmlException) { return "<packet/>"; }
        var thread = (string)req.Attribute("thread");
        var v = Videos.Values.FirstOrDefault(x => x.Thread == thread);
        if (v == null) return Packet(new XElement(req.Name == "chat" ? "chat_result" : "thread", new XAttribute("thread", thread ?? ""), new XAttribute(req.Name == "chat" ? "status" : "resultcode", 1)));
        var now = DateTimeOffset.UtcNow;
        lock (v)
        {
            if (req.Name == "chat")
            {
                var user = session != null ? Site.UserOf(session) : (string)req.Attribute("user_id") ?? "";
                var mail = (string)req.Attribute("mail") ?? "";
                bool anonymous = mail.Split(' ').Contains("184");
                if (anonymous) user = Key(user + ":" + thread);
                var chat = new XElement("chat", new XAttribute("thread", thread), new XAttribute("no", v.Chats.Count + 1), new XAttribute("vpos", (int?)req.Attribute("vpos") ?? 0),
                    new XAttribute("date", now.ToUnixTimeSeconds()), new XAttribute("date_usec", now.Millisecond * 1000), new XAttribute("mail", mail),
                    new XAttribute("user_id", user), new XAttribute("premium", 0), new XAttribute("anonymity", anonymous ? 1 : 0), req.Value);
                v.Chats.Add((now.ToUnixTimeSeconds(), chat));
                return Packet(new XElement("chat_result", new XAttribute("thread", thread), new XAttribute("status", 0), new XAttribute("no", v.Chats.Count)));
            }
            var chats = v.Chats.AsEnumerable();
            var when = (long?)req.Attribute("when");
            if (when != null)
            {
                if (session == null || (string)req.Attribute("waybackkey") != WaybackKey(thread, Site.UserOf(session)))
                    return Packet(new XElement("thread", new XAttribute("resultcode", 11), new XAttribute("thread", thread)));
                chats = chats.Where(c => c.date <= when);
            }
            var list = chats.Select(c => c.chat).ToList();
            int resFrom = (int?)req.Attribute("res_from") ?? 0;
            int start = resFrom < 0 ? Math.Max(0, list.Count + resFrom) : resFrom > 0 ? Math.Min(list.Count, resFrom - 1) : list.Count;
            return Packet(new XElement("thread", new XAttribute("resultcode", 0), new XAttribute("thread", thread), new XAttribute("last_res", v.Chats.Count),
                new XAttribute("ticket", "0x" + Random.Shared.Next().ToString("x8")), new XAttribute("revision", 1), new XAttribute("server_time", now.ToUnixTimeSeconds())), list.Skip(start));
        }
    }

    /// <summary>The mylist calls of the user signed in with the user_session cookie; list is "mylistgroup", "deflist" or "mylist".</summary>
    public static IResult Mylist(HttpContext ctx, string op, string list, IFormCollection form)
    {
        if (ctx.Request.Cookies["user_session"] is not string session) return Fail("NOAUTH");
        var user = Site.UserOf(session);
        var mine = mylists.GetOrAdd(user, _ => new Dictionary<string, Group> { ["deflist"] = new Group { id = "deflist", name = "とりあえずマイリスト" } });
        string F(string k) => form?[k].ToString() ?? "";
        long now = Site.Now();
        if (form != null && F("token") == "") return Fail("INVALIDTOKEN");
        lock (mine)
        {
            if (list == "mylistgroup")
            {
                if (op == "list")
                    return Ok(new { mylistgroup = mine.Values.Where(g => g.id != "deflist").Select((g, i) => new { g.id, user_id = user, g.name, g.description, g.@public, g.default_sort, g.create_time, g.update_time, sort_order = i.ToString(), g.icon_id }), status = "ok" });
                var g = op == "add" ? new Group { id = Interlocked.Increment(ref groups).ToString(), create_time = now } : mine.GetValueOrDefault(F("group_id"));
                if (g == null || g.id == "deflist") return Fail("NONEXIST");
                if (op == "delete") { mine.Remove(g.id); return Ok(new { status = "ok" }); }
                if (op != "add" && op != "update") return Fail("INVALIDOPERATION");
                if (F("name") == "") return Fail("PARAMERROR");
                (g.name, g.description, g.@public, g.default_sort, g.icon_id, g.update_time) = (F("name"), F("description"), F("public"), F("default_sort"), F("icon_id"), now);
                mine[g.id] = g;
                return Ok(new { id = g.id, status = "ok" });
            }
            var from = mine.GetValueOrDefault(list == "deflist" ? "deflist" : F("group_id"));
            if (from == null) return Fail("NONEXIST");
            switch (op)
            {
                case "list":
                    return Ok(new
                    {
                        mylistitem = from.Items.Select(it => new
                        {
                            item_type = "0", item_id = it.item_id, it.description, it.create_time, update_time = it.create_time,
                            item_data = Videos.TryGetValue(it.item_id, out var v) ? new { video_id = v.Id, title = v.Title, first_retrieve = v.Created, view_counter = "0", length_seconds = "0", num_res = v.Chats.Count.ToString() } : null
                        }),
                        status = "ok"
                    });
                case "add":
                    if (!Videos.ContainsKey(F("item_id"))) return Fail("NONEXIST");
                    if (from.Items.Any(it => it.item_id == F("item_id"))) return Fail("EXIST");
                    from.Items.Add(new Item(F("item_id"), F("description"), now));
                    return Ok(new { status = "ok" });
                case "move":
                    var to = mine.GetValueOrDefault(F("target_group_id"));
                    if (to == null || to == from) return Fail("NONEXIST");
                    var ids = form["id_list[0][]"].ToArray();
                    var moved = from.Items.Where(it => ids.Contains(it.item_id)).ToList();
                    from.Items.RemoveAll(moved.Contains);
                    to.Items.AddRange(moved.Where(it => !to.Items.Any(t => t.item_id == it.item_id)));
                    return Ok(new { status = "ok" });
            }
            return Fail("INVALIDOPERATION");
        }
    }

    static string Packet(params object[] content) => new XElement("packet", content).ToString(SaveOptions.DisableFormatting);
    static IResult Ok(object o) => Results.Content(Site.Json(o), "application/json");
    static IResult Fail(string code) => Ok(new { status = "fail", error = new { code, description = code } });
    public static IResult Meta(int status, string code) => Results.Content(Site.Json(new { meta = new { status, errorCode = code } }), "application/json", null, status);

    /// <summary>A 32x32 24-bit bitmap of one colour taken from the path.</summary>
    public static byte[] Icon(string path)
    {
        var rgb = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(path ?? ""));
        const int size = 32, pixels = size * size * 3;
        var bmp = new byte[54 + pixels];
        "BM"u8.CopyTo(bmp);
        BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
        BitConverter.GetBytes(54).CopyTo(bmp, 10);
        BitConverter.GetBytes(40).CopyTo(bmp, 14);
        BitConverter.GetBytes(size).CopyTo(bmp, 18);
        BitConverter.GetBytes(size).CopyTo(bmp, 22);
        BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
        BitConverter.GetBytes((short)24).CopyTo(bmp, 28);
        BitConverter.GetBytes(pixels).CopyTo(bmp, 34);
        for (int i = 54; i < bmp.Length; i += 3) { bmp[i] = rgb[2]; bmp[i + 1] = rgb[1]; bmp[i + 2] = rgb[0]; }
        return bmp;
    }
}
