/*
 * Checks NicoWebSocket against the HTTP and WebSocket stub at STUB_BASE. Page fetches a
 * broadcast's page with a session built from the user id and takes the socket URL from it. Open
 * attaches the handlers, connects and blocks until ConnectServer reports the same lv. Received
 * chats go into a BlockingCollection that Next takes from, and every wait gives up after 15
 * seconds. Each test uses a random lv, so the server's per-broadcast numbering and end state never
 * carry over between tests. End marks a broadcast ended through the stub's HTTP endpoint.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using GartaRex;
using GartaRex.WebSocket;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A broadcast's comments through NicoWebSocket against the stand-in service (stubs/server), which
    /// runs before the tests at STUB_BASE. Each test uses a broadcast of its own.
    /// </summary>
    public class NicoWebSocketTests
    {
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";
        /// <summary>
        /// One timeout is used for every wait on comments, acceptance, results and events.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);
        private static readonly Random random = new Random();

        public NicoWebSocketTests()
        {
            // ServiceBase is static, so setting it here sends nicoWebAPI page requests to the stub
            // for the whole process.
            Utility.ServiceBase = Base;
        }

        private class Viewer
        {
            public broadcast cast;
            public NicoWebSocket ws = new NicoWebSocket();
            public BlockingCollection<chat> chats = new BlockingCollection<chat>();
            public TaskCompletionSource<bool> accepted = new TaskCompletionSource<bool>();

            public chat Next()
            {
                chat c;
                // TryTake returns false when the timeout runs out, so a missing comment fails with
                // this message instead of hanging.
                Assert.True(chats.TryTake(out c, Wait), "no comment arrived");
                return c;
            }
        }

        private static string NewLive()
        {
            // Random isn't thread-safe, so the lock serializes calls from tests that may run on
            // different threads. Ids run from lv100000000 to lv999999998.
            lock (random) return "lv" + random.Next(100000000, 999999999);
        }

        private static async Task<broadcast> Page(string lv, string userid)
        {
            string session = "user_session_" + userid + "_test";
            var cast = new broadcast(await nicoWebAPI.getNiconamaPage(lv, session));
            cast.accountList_User = new AccountManage.AccountList_user { userid = userid, session = session };
            // The socket URL comes from the page's relive data, and the ended-broadcast test
            // expects it to be blank.
            cast.wsurl = cast.nicoCastPage.site.relive.webSocketUrl;
            return cast;
        }

        /// <summary>Connects as the connection manager does and waits until the thread is accepted.</summary>
        private static async Task<Viewer> Open(string lv, string userid, long lastcomment = 0)
        {
            var v = new Viewer { cast = await Page(lv, userid) };
            // Handlers are attached before Connect so that no event raised during connection is
            // missed.
            v.ws.ReceiveChat += (s, e) => v.chats.Add(e.chat);
            // TrySetResult keeps only the first report, and the result is true only when the
            // accepted live id is this lv.
            v.ws.ConnectServer += (s, e) => v.accepted.TrySetResult(e.liveid == lv);
            v.ws.Connect(v.cast, lastcomment);
            // Result is read only after Wait returns true, so a timeout fails the assertion
            // instead of blocking.
            Assert.True(v.accepted.Task.Wait(Wait) && v.accepted.Task.Result, "the comment server did not accept the thread");
            return v;
        }

        private static async Task End(string lv)
        {
            using (var client = new HttpClient())
            using (var res = await client.PostAsync(Base + "/stub/end/" + lv, new StringContent("")))
            {
                // A non-success status throws here, so a failed end request fails the test at its
                // cause.
                res.EnsureSuccessStatusCode();
            }
        }

        [Fact]
        public async Task ViewerReceivesTheCommentsAnotherClientPosts()
        {
            string lv = NewLive();
            var viewer = await Open(lv, "1001");
            var poster = await Open(lv, "1002");

            poster.ws.PostComment("first comment", "");
            poster.ws.PostComment("second comment", "184 red");
            // The viewer gets both comments in posting order, and numbering starts at 1 on a new
            // broadcast.
            chat first = viewer.Next(), second = viewer.Next();

            Assert.Equal(new object[] { 1, "1002", "first comment", false }, new object[] { first.No, first.UserId, first.Message, first.Anonymity });
            Assert.Equal(new object[] { 2, "second comment", true, "184 red" }, new object[] { second.No, second.Message, second.Anonymity, second.Mail });
            // Mail "184" makes the second comment anonymous, so the poster's id "1002" must not
            // show as its user id.
            Assert.NotEqual("1002", second.UserId);
            // The room's thread is the broadcast's, and the last number received is the resume point.
            Assert.NotNull(viewer.cast.ms_thread);
            Assert.Equal(viewer.cast.ms_thread, first.Thread);
            // After comments 1 and 2, lastno is 2.
            Assert.Equal(2, viewer.cast.lastno);
            // "blue2" holds no position, and its colour is the whole name, not "blue".
            poster.ws.PostComment("third comment", "blue2");
            Assert.Equal("blue2", viewer.Next().Mail);
            viewer.ws.Close();
            poster.ws.Close();
        }

        [Fact]
        public async Task ReconnectResumesAfterTheLastCommentReceived()
        {
            string lv = NewLive();
            var poster = await Open(lv, "2002");
            foreach (var text in new[] { "one", "two", "three" })
            {
                poster.ws.PostComment(text, "");
            }
            Assert.Equal(new[] { "one", "two", "three" }, new[] { poster.Next().Message, poster.Next().Message, poster.Next().Message });

            // Passing lastcomment 1 resumes after comment 1, so this viewer gets only "two" and
            // "three", and last_res ends up at 3.
            var viewer = await Open(lv, "2001", 1);
            Assert.Equal(new[] { "two", "three" }, new[] { viewer.Next().Message, viewer.Next().Message });
            Assert.Equal(3, viewer.cast.last_res);
            viewer.ws.Close();
            poster.ws.Close();
        }

        [Fact]
        public async Task PostGetsItsResult()
        {
            var poster = await Open(NewLive(), "3001");
            var results = new BlockingCollection<ChatResult>();
            poster.ws.ReceiveChatResult += (s, e) => results.Add(e.ChatResult);
            var box = new TextBox();

            // The TextBox passed with the post is handed back in ChatResult.textbox, and Status 0
            // is the result expected for a post that succeeds.
            poster.ws.PostComment("say \"hi\"", "", box);

            ChatResult result;
            Assert.True(results.TryTake(out result, Wait), "no result arrived");
            Assert.Same(box, result.textbox);
            Assert.Equal("say \"hi\"", result.Comment);
            Assert.Equal(0, result.Status);
            Assert.Equal("say \"hi\"", poster.Next().Message);
            poster.ws.Close();
        }

        [Fact]
        public async Task EndOfTheBroadcastRaisesDetectEnd()
        {
            string lv = NewLive();
            var viewer = await Open(lv, "4001");
            var ended = new TaskCompletionSource<broadcast>();
            viewer.ws.DetectEnd += (s, e) => ended.TrySetResult(e.cast);

            await End(lv);

            Assert.True(ended.Task.Wait(Wait), "DetectEnd was not raised");
            // DetectEnd must carry the same broadcast object the viewer connected with, not a
            // copy.
            Assert.Same(viewer.cast, ended.Task.Result);
        }

        [Fact]
        public async Task PageOfAnEndedBroadcastHasNoWebSocketUrl()
        {
            string lv = NewLive();
            await End(lv);

            var cast = await Page(lv, "5001");

            // The connection manager reports this instead of connecting.
            Assert.Equal("ENDED", cast.status);
            Assert.True(string.IsNullOrWhiteSpace(cast.wsurl));
        }

        [Fact]
        public async Task ClosedServerRaisesConnectionError()
        {
            var cast = await Page(NewLive(), "6001");
            // Port 0 lets the system pick a free port. Stopping the listener leaves that port
            // closed, so the connection is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            cast.wsurl = "ws://127.0.0.1:" + port + "/";
            var ws = new NicoWebSocket();
            var error = new TaskCompletionSource<ConnectionErrorEventArgs>();
            ws.ConnectionError += (s, e) => error.TrySetResult(e);

            // This connects without a lastcomment argument, and the refusal must raise
            // ConnectionError with an exception and the same cast.
            ws.Connect(cast);

            Assert.True(error.Task.Wait(Wait), "ConnectionError was not raised");
            Assert.NotNull(error.Task.Result.Exception);
            Assert.Same(cast, error.Task.Result.cast);
            ws.Close();
        }
    }
}
