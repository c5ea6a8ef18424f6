/*
 * Runs the library's video, mylist and live-broadcast calls against an HTTP service whose base
 * address comes from STUB_BASE, and checks each result against data the test itself set up there.
 * The constructor points the static Utility settings at that service and signs in as a fresh
 * random user. xUnit builds a new instance for every test, so each test starts with its own
 * session. Helpers make ids, upload videos and post comments as a second viewer. Because the
 * Utility values are static, a test that changes one, as the NG-list test does, changes it for
 * every later reader until the next constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GartaRex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's public calls that plug-ins make (nicoVideo, nicomovie, nicoWebAPI) against the stand-in
    /// service at STUB_BASE. Each test signs in as a user of its own, and uses videos and broadcasts of its own.
    /// </summary>
    public class LibraryApiTests
    {
        /// <summary>
        /// An unset STUB_BASE falls back to a fixed loopback address.
        /// </summary>
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";
        /// <summary>
        /// Shared by every instance; each use locks it because System.Random must not be called
        /// from several threads at once.
        /// </summary>
        private static readonly Random random = new Random();
        /// <summary>
        /// user is a nine-digit number as a string, and session wraps it as
        /// user_session_&lt;user&gt;_test.
        /// </summary>
        private readonly string user, session;

        public LibraryApiTests()
        {
            // These Utility members are static, so each constructor run overwrites the base,
            // cookie and session for all callers in the process.
            Utility.ServiceBase = Base;
            // Next(100000000, 999999999) returns 100000000 to 999999998, so user always has nine
            // digits and int.Parse in Video() cannot overflow.
            lock (random) user = random.Next(100000000, 999999999).ToString();
            session = "user_session_" + user + "_test";
            // Both the cookie form and the bare session are set. The mylist and NG-list tests pass
            // no session of their own and depend on these values, as the user_id check in the
            // mylist test shows.
            Utility.pubcookie = "user_session=" + session;
            Utility.userSession = session;
        }

        /// <summary>
        /// Produces the prefix followed by nine random digits, for example "sm" becomes something
        /// like sm123456789; it locks random for the same reason as the constructor.
        /// </summary>
        private static string NewId(string prefix)
        {
            lock (random) return prefix + random.Next(100000000, 999999999);
        }

        /// <summary>
        /// The body goes out as raw UTF-8 bytes with an optional Cookie header.
        /// EnsureSuccessStatusCode throws on any non-2xx reply, so a refused post fails the test
        /// instead of being ignored.
        /// </summary>
        private static async Task<string> Send(HttpMethod method, string path, string body, string cookie = null)
        {
            using (var client = new HttpClient())
            using (var req = new HttpRequestMessage(method, Base + path) { Content = new ByteArrayContent(Encoding.UTF8.GetBytes(body)) })
            {
                if (cookie != null) req.Headers.Add("Cookie", cookie);
                using (var res = await client.SendAsync(req))
                {
                    res.EnsureSuccessStatusCode();
                    return await res.Content.ReadAsStringAsync();
                }
            }
        }

        /// <summary>Uploads a video to the stand-in as its owner would: the file's bytes under a new id.</summary>
        private static string Upload(byte[] data)
        {
            // The new id is also sent as the video's title, which AddedVideoIsInTheMylist reads
            // back through item_data.title.
            string id = NewId("sm");
            using (var client = new HttpClient())
            using (var res = client.PostAsync(Base + "/stub/video/" + id + "?title=" + id, new ByteArrayContent(data)).Result)
            {
                res.EnsureSuccessStatusCode();
            }
            return id;
        }

        /// <summary>
        /// A new nicoVideo is made on every call, so event handlers attached in one test never
        /// reach another object. It uses the same cookie and numeric id as the constructor.
        /// </summary>
        private nicoVideo Video() => new nicoVideo("user_session=" + session, int.Parse(user));

        /// <summary>Another viewer posts a comment on the video's message server.</summary>
        private static void PostVideoComment(VideoInfo info, string text) =>
            Send(HttpMethod.Post, "/msg.nicovideo.jp/10/api/", "<chat thread=\"" + info.ThreadId + "\" vpos=\"100\" mail=\"\">" + text + "</chat>", "user_session=user_session_42_viewer").Wait();

        /// <summary>
        /// Byte i is i cast to byte, so the values wrap; index 300 gives 44. A file that is cut
        /// short or shifted therefore fails the byte-by-byte comparison.
        /// </summary>
        private static byte[] Bytes(int length) => Enumerable.Range(0, length).Select(i => (byte)i).ToArray();

        [Fact]
        public void VideoInfoNamesTheVideoItsFileAndItsComments()
        {
            string id = Upload(Bytes(10));
            VideoInfo info = Video().GetVideoInfo(id);
            Assert.False(info.HasError, info.ErrorMsg);
            Assert.Equal('m', info.VideoType);
            Assert.NotEmpty(info.ThreadId);
            // sm1 was never uploaded, so the call is expected to report HasError rather than
            // throw.
            Assert.True(Video().GetVideoInfo("sm1").HasError);
        }

        [Fact]
        public void DownloadVideoSavesTheFile()
        {
            byte[] data = Bytes(5000);
            string id = Upload(data);
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), NewId("dl"))).FullName;
            string file = Video().DownloadVideo(id, Path.Combine(dir, "video"));
            // Only a base name is passed in, and the returned path adds the .mp4 extension to it.
            Assert.Equal(Path.Combine(dir, "video.mp4"), file);
            Assert.Equal(data, File.ReadAllBytes(file));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BackgroundDownloadReportsStartProgressAndEnd()
        {
            byte[] data = Bytes(20000);
            string id = Upload(data);
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), NewId("dl"))).FullName;
            var video = Video();
            // Starting at -1 means a DownLoadStart that never fires fails the length check instead
            // of matching 0.
            long started = -1;
            var progress = new List<long>();
            // The TaskCompletionSource turns the DownloadEnd event into something the test can
            // wait on. TrySetResult keeps a repeated event from throwing.
            var end = new TaskCompletionSource<DownloadEventArgs>();
            video.DownLoadStart += (s, e) => started = e.TotalByte;
            video.DownLoadProgress += (s, e) => progress.Add(e.ReadByte);
            video.DownloadEnd += (s, e) => end.TrySetResult(e);
            // The call only reports that the download started; the outcome arrives later through
            // the three events.
            Assert.True(video.DownloadMovieAsync(id, Path.Combine(dir, "video")));
            Assert.True(end.Task.Wait(15000), "the download did not end");
            Assert.Equal(data.Length, started);
            // Progress values are running totals, so the last one must equal the whole file
            // length.
            Assert.Equal(data.Length, progress.Last());
            Assert.True(end.Task.Result.Complete);
            Assert.Equal(data, File.ReadAllBytes(end.Task.Result.FileName));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CancelledDownloadLeavesNoFile()
        {
            // The larger file gives the first DownLoadProgress handler a transfer that is still
            // running when it cancels.
            string id = Upload(Bytes(200000));
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), NewId("dl"))).FullName;
            var video = Video();
            var end = new TaskCompletionSource<DownloadEventArgs>();
            // The cancel is called from inside the progress handler and may run again if more
            // progress events follow.
            video.DownLoadProgress += (s, e) => video.CancelDownload();
            video.DownloadEnd += (s, e) => end.TrySetResult(e);
            Assert.True(video.DownloadMovieAsync(id, Path.Combine(dir, "video")));
            Assert.True(end.Task.Wait(15000), "the download did not end");
            Assert.Null(end.Task.Result.FileName);
            Assert.False(end.Task.Result.Complete);
            Assert.Empty(Directory.GetFiles(dir));

            // A download refused by the server (the session has ended) ends the same way.
            VideoInfo info = video.GetVideoInfo(id);
            // The empty cookie signs this instance out. The VideoInfo fetched while signed in is
            // passed to it, so only the download itself is refused.
            var signedOut = new nicoVideo("", int.Parse(user));
            var refused = new TaskCompletionSource<DownloadEventArgs>();
            signedOut.DownloadEnd += (s, e) => refused.TrySetResult(e);
            Assert.True(signedOut.DownloadMovieAsync(info, Path.Combine(dir, "video")));
            Assert.True(refused.Task.Wait(15000), "the refused download did not end");
            Assert.Null(refused.Task.Result.FileName);
            Assert.Empty(Directory.GetFiles(dir));

            // A watch page that can't be had throws to the caller, and the next download may start.
            info.SetVideoID(NewId("sm"));
            Assert.Throws<System.Net.WebException>(() => video.DownloadMovieAsync(info, Path.Combine(dir, "video")));
            Assert.NotNull(video.DownloadVideo(id, Path.Combine(dir, "video")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GetChatsReadsTheCommentsOthersPosted()
        {
            var video = Video();
            VideoInfo info = video.GetVideoInfo(Upload(Bytes(10)));
            PostVideoComment(info, "一つ目");
            PostVideoComment(info, "二つ目 &amp; 三つ目");
            chat[] chats = video.GetChats(info, 1);
            Assert.Equal(new[] { "一つ目", "二つ目 & 三つ目" }, chats.Select(c => c.Message));
            // Comment numbers start at 1 in the order the comments were posted.
            Assert.Equal(new[] { 1, 2 }, chats.Select(c => c.No));
            // The UserId comes from the viewer cookie used by PostVideoComment.
            Assert.Equal("42", chats[0].UserId);
            // With -1, only the last comment is expected back.
            Assert.Equal("二つ目 & 三つ目", video.GetChats(info, -1).Single().Message);
        }

        [Fact]
        public void GetAllChatsReadsTheWholeHistoryWithTheWaybackkey()
        {
            var video = Video();
            VideoInfo info = video.GetVideoInfo(Upload(Bytes(10)));
            // The history is read by the second each comment was posted in: 1 and 2 a second apart, 3 and 4 in one second.
            PostVideoComment(info, "comment 1");
            // Sleeping more than a second puts comment 2 in a later second than comment 1.
            Thread.Sleep(1100);
            PostVideoComment(info, "comment 2");
            // This sleeps to the start of the second after next; at 0.300 s it sleeps 1700 ms and
            // wakes at 2.000 s. Comments 3 and 4 therefore start right at a second boundary and
            // land in the same second.
            Thread.Sleep(2000 - DateTime.UtcNow.Millisecond);
            PostVideoComment(info, "comment 3");
            PostVideoComment(info, "comment 4");
            Assert.Equal(new[] { "comment 1", "comment 2", "comment 3", "comment 4" }, video.GetAllChats(info).Select(c => c.Message));
        }

        /// <summary>
        /// SingleOrDefault gives null when no group has that name and throws if two groups share
        /// it.
        /// </summary>
        private static MylistGroup Group(string name) => nicomovie.getMyListGroup().mylistgroup.SingleOrDefault(g => g.name == name);

        [Fact]
        public void MylistGroupsAreAddedUpdatedAndDeleted()
        {
            Assert.Empty(nicomovie.getMyListGroup().mylistgroup);
            // The name contains & so the test can check it comes back unchanged after the round
            // trip.
            Assert.True(nicomovie.UpdateMyList(new MylistGroup(null, "歌ってみた & 演奏") { description = "説明", @public = "1", sort_order = "1", icon_id = "2" }, "add", "token"));
            MylistGroup g = Group("歌ってみた & 演奏");
            Assert.Equal(user, g.user_id);
            Assert.Equal("説明", g.description);
            Assert.Equal("1", g.@public);

            g.name = "演奏してみた";
            Assert.True(nicomovie.UpdateMyList(g, "update", "token"));
            Assert.Equal(g.id, Group("演奏してみた").id);

            Assert.True(nicomovie.UpdateMyList(g, "delete", "token"));
            Assert.Empty(nicomovie.getMyListGroup().mylistgroup);
            // Deleting a group that is already gone returns false.
            Assert.False(nicomovie.UpdateMyList(g, "delete", "token"));
        }

        [Fact]
        public void AddedVideoIsInTheMylist()
        {
            string id = Upload(Bytes(10));
            Assert.True(nicomovie.addMyListItems("deflist", id, "token"));
            // Adding the same video to the same list a second time is refused.
            Assert.False(nicomovie.addMyListItems("deflist", id, "token"));
            dynamic items = nicomovie.getMyList("deflist", "token");
            Assert.Equal(id, (string)items[0].item_id);
            Assert.Equal(id, (string)items[0].item_data.title);
        }

        [Fact]
        public void MovedVideosLeaveTheirList()
        {
            string a = Upload(Bytes(10)), b = Upload(Bytes(10));
            Assert.True(nicomovie.UpdateMyList(new MylistGroup(null, "後で見る"), "add", "token"));
            string group = Group("後で見る").id;
            Assert.True(nicomovie.addMyListItems("deflist", a, "token"));
            Assert.True(nicomovie.addMyListItems("deflist", b, "token"));
            Assert.True(nicomovie.moveMyList("deflist", group, new[] { a, b }, "token"));
            dynamic moved = nicomovie.getMyList(group, "token");
            Assert.Equal(a, (string)moved[0].item_id);
            Assert.Equal(b, (string)moved[1].item_id);
            Assert.True(nicomovie.addMyListItems("deflist", a, "token"));
            Assert.False(nicomovie.addMyListItems(group, a, "token"));
        }

        [Fact]
        public void CutImageSplitsAnIconStrip()
        {
            // The 41 rows are one 18-pixel icon, a 5-pixel gap and a second icon, so the second
            // icon starts at row 23. Red covers rows 0 to 22 and blue covers rows 23 to 40.
            var strip = new Bitmap(18, 41);
            using (Graphics g = Graphics.FromImage(strip))
            {
                g.Clear(Color.Red);
                g.FillRectangle(Brushes.Blue, 0, 23, 18, 18);
            }
            var list = new ImageList { ImageSize = new Size(18, 18) };
            nicomovie.cutImage(list, "icon", strip);
            // Each key is the prefix followed by the icon's index.
            Assert.Equal(new[] { "icon0", "icon1" }, list.Images.Keys.Cast<string>());
            // Row 17 is the last row of the first icon and must still be red; row 0 of the second
            // icon must be blue, which fixes its cut at row 23.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)list.Images["icon0"]).GetPixel(9, 17).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)list.Images["icon1"]).GetPixel(9, 0).ToArgb());
        }

        [Fact]
        public async Task NicknameOfAUserOrTheErrorCode()
        {
            string lv = NewId("lv");
            await nicoWebAPI.GetNiconamaProgramInfo(lv);
            // The expected nickname is "user" plus the id's digits; lv123456789 gives
            // user123456789.
            Assert.Equal("user" + lv.Substring(2), (await nicoWebAPI.GetNickname(lv.Substring(2))).data.nickname);
            // An unknown user comes back as "[NOT_FOUND]" in the nickname field, not as null or an
            // exception.
            Assert.Equal("[NOT_FOUND]", (await nicoWebAPI.GetNickname("20")).data.nickname);
        }

        [Fact]
        public async Task BroadcasterMayExtendByTheFreeMinutesLeft()
        {
            string lv = NewId("lv");
            // The owner session is built from the broadcast's digits and gets 300 minutes; this
            // test's own session gets 0.
            Assert.Equal(300, await nicoWebAPI.getExtendAbleMaxMin(lv, "user_session_" + lv.Substring(2) + "_owner"));
            Assert.Equal(0, await nicoWebAPI.getExtendAbleMaxMin(lv, session));
        }

        [Fact]
        public async Task WebApiGivesTheBodyOrNothing()
        {
            string lv = NewId("lv");
            Assert.Contains("\"title\":\"broadcast " + lv + "\"", await nicoWebAPI.getWebAPI(lv, "programinfo"));
            // An unknown kind returns an empty string rather than throwing.
            Assert.Equal("", await nicoWebAPI.getWebAPI(lv, "nosuchkind"));
        }

        [Fact]
        public async Task ProgramInfoFillsABroadcast()
        {
            string lv = NewId("lv");
            var cast = new broadcast(await nicoWebAPI.GetNiconamaProgramInfo(lv), lv, 0);
            Assert.Equal("onAir", cast.status);
            Assert.Equal("broadcast " + lv, cast.title);
            Assert.Equal("co" + lv.Substring(2), cast.Coid);
            Assert.Equal("127.0.0.1", cast.ms_addr);
            // An unknown program puts the service's error message into status.
            Assert.Equal("番組が見つかりません", new broadcast(await nicoWebAPI.GetNiconamaProgramInfo("nolive"), "nolive", 0).status);
        }

        [Fact]
        public async Task BroadcasterNgListIsReadAddedAndDeleted()
        {
            string lv = "lv" + user;
            Assert.Empty((await nicoWebAPI.Get_unama_tool_v2_programs_ssng(lv)).data);
            var added = await nicoWebAPI.Post_unama_tool_v2_programs_ssng(lv, new List<nicoWebAPI.Niconamassng_para>
            {
                new nicoWebAPI.Niconamassng_para { type = "word", body = "荒らし" },
                new nicoWebAPI.Niconamassng_para { type = "user", body = "12345" },
            });
            Assert.Equal(new[] { "荒らし", "12345" }, added.data.Select(n => n.body));
            // Only the first entry's id is deleted, so just the user entry should be left.
            await nicoWebAPI.Delete_unama_tool_v2_programs_ssng(lv, new[] { added.data[0].id });
            var left = (await nicoWebAPI.Get_unama_tool_v2_programs_ssng(lv)).data.Single();
            Assert.Equal("user", left.type);
            Assert.Equal("12345", left.body);

            // The static session is switched to the viewer and is not restored; the next
            // constructor run sets it again. Under this session the NG list read returns null.
            Utility.userSession = "user_session_42_viewer";
            Assert.Null(await nicoWebAPI.Get_unama_tool_v2_programs_ssng(lv));
        }

        [Fact]
        public async Task ImageIsDownloaded()
        {
            // The icon is requested for this test's user, and a 32 by 32 image is expected.
            Image icon = await nicoWebAPI.GetImage("https://secure-dcdn.cdn.nimg.jp/nicoaccount/usericon/0/" + user + ".jpg", session);
            Assert.Equal(new Size(32, 32), icon.Size);
        }
    }
}
