/*
 * Tests connecting to broadcasts from the main window, switching, disconnecting and resuming them
 * against the service at STUB_BASE, by calling the window's private handlers through reflection as
 * the UI would. Window writes an account list with two accounts into a fresh temp folder, builds
 * the window there and passes the body the window's private connection manager. Connect starts a
 * connection and pumps until the manager's current broadcast has that id and a message thread.
 * Stub posts to the service's control paths to end a broadcast or drop its sockets. Shows counts
 * the host's comments with a given text, and NewLive gives each test broadcast ids of its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using GartaRex;
using GartaRex.WebSocket;
using nicoView2;
using valrodexPlugin2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Watching broadcasts from the main window, made as Program.Main makes it, against the
    /// stand-in service (STUB_BASE). Each test has a window, an account and broadcasts of its own.
    /// </summary>
    public class ConnectionTests
    {
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";
        private static readonly Random random = new Random();

        private static string NewLive()
        {
            // Random is not thread-safe, so access is locked; ids are nine digits, such as
            // lv123456789.
            lock (random) return "lv" + random.Next(100000000, 999999999);
        }

        private static T Get<T>(object o, string name)
        {
            // Public fields are searched as well as private ones, so the same helper reads either
            // kind.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // The overload is matched on the runtime types of args, so they must equal the
            // parameter types exactly.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        private static string Status(Form1 frm)
        {
            // The first status label is where the window shows connection errors and refusals.
            return Get<ToolStripStatusLabel>(frm, "toolStripStatusLabel1").Text;
        }

        /// <summary>A main window with two accounts, u (user userid, the default) and v (userid + "9"), on a UI thread of its own, as Program.Main runs it.</summary>
        private static void Window(string userid, Action<Form1, clsConnectionManager> body, params string[] args)
        {
            ProgramTests.OnUiThread(() =>
            {
                string dir = Path.Combine(Path.GetTempPath(), "nv2conn" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                // For userid "59", account u has userid 59 and session user_session_59_t, and
                // account v has 599 and user_session_599_t; u is the default.
                File.WriteAllText(Path.Combine(dir, "account.conf"), "<AccountList><default_user>u</default_user><users><AccountList_user><name>u</name><userid>" + userid + "</userid><session>user_session_" + userid + "_t</session></AccountList_user><AccountList_user><name>v</name><userid>" + userid + "9</userid><session>user_session_" + userid + "9_t</session></AccountList_user></users></AccountList>");
                var frm = ProgramTests.MainWindowIn(dir, args);
                frm.Show();
                try
                {
                    // The body gets the window's private connectionTable, which holds the current
                    // broadcast.
                    body(frm, Get<clsConnectionManager>(frm, "connectionTable"));
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        private static broadcast Connect(Form1 frm, clsConnectionManager cm, string lv)
        {
            frm.ConnectLivestream(lv, "u");
            // The wait also needs ms_thread, because later tests use it to read that broadcast's
            // comments from the grid.
            Assert.True(ProgramTests.PumpUntil(() => cm.CurrentCast != null && cm.CurrentCast.liveid == lv && cm.CurrentCast.ms_thread != null), "connected to " + lv);
            return cm.CurrentCast;
        }

        private static void Stub(string path)
        {
            using (var client = new HttpClient())
            using (var res = Task.Run(() => client.PostAsync(Base + path, new StringContent(""))).Result)
            {
                // Any status other than success throws, which fails the test.
                res.EnsureSuccessStatusCode();
            }
        }

        private static bool Shows(Form1 frm, string text, int count = 1)
        {
            // The count must match exactly (1 by default), so a comment shown twice also returns
            // false.
            return ((IPluginHost)frm).Chats.Count(c => c.Message == text) == count;
        }

        [Fact]
        public void WatchUrlWithEnterConnectsThroughTheAuthServersEndpoint()
        {
            Window("41", (frm, cm) =>
            {
                string lv = NewLive();
                // A full watch URL is typed into the box, and the KeyUp handler is called with
                // Return as though Enter had been pressed.
                Get<ToolStripComboBox>(frm, "Url_ComboBox").Text = "https://live.nicovideo.jp/watch/" + lv;
                Call(frm, "Url_ComboBox_KeyUp", frm, new KeyEventArgs(Keys.Return));
                Assert.True(ProgramTests.PumpUntil(() => cm.CurrentCast != null && cm.CurrentCast.liveid == lv), "connected");
                // The endpoint is asked for again with the broadcast's account; the socket URL the
                // window used must equal the one returned.
                var endpoint = Task.Run(() => OAuth2.GetWSEndPoint(null, lv, cm.CurrentCast.accountList_User)).Result;
                Assert.Equal("200", endpoint.meta.status);
                Assert.Equal(endpoint.data.url, cm.CurrentCast.wsurl);
            });
        }

        [Fact]
        public void ConnectButtonUsesTheChosenAccount()
        {
            Window("59", (frm, cm) =>
            {
                string lv = NewLive();
                // Choosing v should connect as userid "599", not as the default u.
                Get<ToolStripComboBox>(frm, "アカウントselect").SelectedItem = "v";
                Get<ToolStripComboBox>(frm, "Url_ComboBox").Text = lv;
                Call(frm, "toolStripButton1_Click", frm, EventArgs.Empty);
                Assert.True(ProgramTests.PumpUntil(() => cm.CurrentCast != null && cm.CurrentCast.liveid == lv), "connected");
                Assert.Equal("599", cm.CurrentCast.accountList_User.userid);
            });
        }

        [Fact]
        public void EmptyUrlBoxConnectsToTheUsersOwnBroadcast()
        {
            // The owner is the broadcast's digits, for example 123456789 for lv123456789, and the
            // page is fetched first under that owner's session.
            string lv = NewLive(), owner = lv.Substring(2);
            Assert.NotNull(Task.Run(() => nicoWebAPI.getNiconamaPage(lv, "user_session_" + owner + "_t")).Result);
            Window(owner, (frm, cm) =>
            {
                Get<ToolStripComboBox>(frm, "Url_ComboBox").Text = "";
                Call(frm, "toolStripButton1_Click", frm, EventArgs.Empty);
                // With an empty URL box, the connect button is expected to open the broadcast
                // fetched above for this account.
                Assert.True(ProgramTests.PumpUntil(() => cm.CurrentCast != null && cm.CurrentCast.liveid == lv), "connected to the own broadcast");
            });
        }

        [Fact]
        public void IdOnTheCommandLineConnects()
        {
            // a community id opens the community's running broadcast
            string lv = NewLive();
            // The page is fetched under user 42's session before the window starts with "co" plus
            // the same digits on its command line, for example co123456789 for lv123456789.
            Assert.NotNull(Task.Run(() => nicoWebAPI.getNiconamaPage(lv, "user_session_42_t")).Result);
            Window("42", (frm, cm) =>
            {
                Assert.True(ProgramTests.PumpUntil(() => cm.CurrentCast != null && cm.CurrentCast.liveid == lv), "connected at start");
            }, "co" + lv.Substring(2));
        }

        [Fact]
        public void BroadcastersNgWordsComeFromTheAuthServer()
        {
            string lv = NewLive(), owner = lv.Substring(2);
            using (var client = new HttpClient())
            {
                // The NG word list is posted under the owner's session to the broadcast's ssng
                // path, as a JSON array holding one word.
                client.DefaultRequestHeaders.Add("X-niconico-session", "user_session_" + owner + "_t");
                using (var res = Task.Run(() => client.PostAsync(Base + "/live2.nicovideo.jp/unama/tool/v2/programs/" + lv + "/ssng", new StringContent("[{\"type\":\"word\",\"body\":\"badword\"}]"))).Result)
                {
                    res.EnsureSuccessStatusCode();
                }
            }
            Window("60", (frm, cm) =>
            {
                var cast = Connect(frm, cm, lv);
                // The NG manager may be filled after the connection, so the test pumps until the
                // word appears as a comment-type entry.
                Assert.True(ProgramTests.PumpUntil(() => cast.NGManager != null && cast.NGManager.NgClients.Any(c => c.source == "badword" && c.type == NGClient.TYPE.コメント)), "NG word registered");
            });
        }

        [Fact]
        public void InfoPanelShowsTheConnectedBroadcast()
        {
            Window("43", (frm, cm) =>
            {
                string lv = NewLive();
                var cast = Connect(frm, cm, lv);
                // A second client, user 44, posts one comment, so the comment count label should
                // read 1.
                var poster = ProgramTests.Viewer(lv, "44");
                poster.PostComment("panel", "");
                var grid = Get<ChatGridView>(frm, "chatGridView1");
                Assert.Same(cast, grid.FilterThreads.Single());
                // The title label is expected to read "broadcast " plus the id.
                Assert.Equal("broadcast " + lv, Get<Label>(grid, "castinfo_title").Text);
                Assert.True(ProgramTests.PumpUntil(() => Get<Label>(grid, "castinfo_comment").Text == "1"), "comment count shown");
                poster.Close();
            });
        }

        [Fact]
        public void SeveralBroadcastsHaveATabEachAndAllShowsThemAll()
        {
            Window("45", (frm, cm) =>
            {
                string a = NewLive(), b = NewLive();
                var castA = Connect(frm, cm, a);
                Connect(frm, cm, b);
                var tabs = Get<TabControl>(frm, "live_tabControl");
                var grid = Get<ChatGridView>(frm, "chatGridView1");
                // Tabs are the all tab first, then one per broadcast in the order connected.
                Assert.Equal(new[] { "すべて", a, b }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                var list = Get<ToolStripComboBox>(frm, "Url_ComboBox");
                // In the URL list, index 1 selects the first broadcast, which becomes current and
                // the grid's only filter; index 0 selects all, clearing both.
                list.SelectedIndex = 1;
                Assert.Same(castA, cm.CurrentCast);
                Assert.Same(castA, grid.FilterThreads.Single());
                Assert.Equal(1, tabs.SelectedIndex);
                list.SelectedIndex = 0;
                Assert.Null(cm.CurrentCast);
                Assert.Empty(grid.FilterThreads);

                // With multi-connect turned off, connecting c leaves only two tabs: the all tab
                // and c.
                Get<AppSetting>(frm, "Setting").MultiConnectNotUse = true;
                string c = NewLive();
                Connect(frm, cm, c);
                Assert.True(ProgramTests.PumpUntil(() => tabs.TabPages.Count == 2), "only the new broadcast is left");
            });
        }

        [Fact]
        public void BroadcastInItsOwnWindowGetsItsCommentsAndMergesBack()
        {
            Window("46", (frm, cm) =>
            {
                string lv = NewLive();
                var cast = Connect(frm, cm, lv);
                // This button moves the current broadcast into its own message window.
                Call(frm, "toolStripButton5_Click", frm, EventArgs.Empty);
                Assert.NotNull(cast.MessageFrm);
                var poster = ProgramTests.Viewer(lv, "47");
                poster.PostComment("own window", "");
                var own = (ChatGridView)cast.MessageFrm.Controls["chatGridView1"];
                // Comments are read by the broadcast's ms_thread: the new one must be in its own
                // window and not in the main grid.
                Assert.True(ProgramTests.PumpUntil(() => own.getChats(cast.ms_thread).Any(c => c.Message == "own window")), "shown in its window");
                var main = Get<ChatGridView>(frm, "chatGridView1");
                Assert.DoesNotContain(main.getChats(cast.ms_thread), c => c.Message == "own window");

                // closing it and answering Yes merges it back into the main window, keeping its layout
                var answer = new Timer { Interval = 200, Enabled = true };
                // Close shows a modal message box and blocks, so a timer ticking every 200 ms
                // answers Yes to any open box found by type name.
                answer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray()) box.DialogResult = DialogResult.Yes;
                };
                cast.MessageFrm.Close();
                // Disposed at once so it cannot answer boxes shown later.
                answer.Dispose();
                Assert.Null(cast.MessageFrm);
                Assert.Contains(main.getChats(cast.ms_thread), c => c.Message == "own window");
                // The layout is kept in the config folder as "viewconf" plus the room plus ".xml".
                Assert.True(File.Exists(Path.Combine(Get<AppSetting>(frm, "Setting").ConfigPath, "viewconf" + cast.Room + ".xml")), "layout kept");
                poster.Close();
            });
        }

        [Fact]
        public void CommentWindowPostsWithItsCommandsAndGetsTheTextBackWhenRefused()
        {
            Window("48", (frm, cm) =>
            {
                Connect(frm, cm, NewLive());
                var pane = Get<ChatWindow>(frm, "chatwindow1");
                pane.AutoSelect.SelectedIndex = 1;
                pane.FrmSendMessage.Text = "hello";
                // The command text comes back on the comment as its Mail.
                pane.FrmCommand.Text = "184 ue big red";
                Call(pane, "Send");
                Assert.True(ProgramTests.PumpUntil(() => ((IPluginHost)frm).Chats.Any(c => c.Message == "hello" && c.Mail == "184 ue big red")), "posted with its commands");
                Assert.True(ProgramTests.PumpUntil(() => pane.FrmSendMessage.Text == ""), "box cleared");

                // the same text again at once is refused by the site: it comes back with the reason
                pane.FrmSendMessage.Text = "hello";
                Call(pane, "Send");
                // A refused post puts the reason, then a colon and the text, in the status label,
                // and puts the text back in the box.
                Assert.True(ProgramTests.PumpUntil(() => Status(frm) == "連続してコメント投稿か、混み合っています:hello" && pane.FrmSendMessage.Text == "hello"), "refused text back with the reason");
            });
        }

        [Fact]
        public void EndOfTheBroadcastClosesItAndKeepsItsComments()
        {
            Window("49", (frm, cm) =>
            {
                string lv = NewLive();
                var cast = Connect(frm, cm, lv);
                bool told = false;
                ((IPluginHost)frm).DisconnectedServer += (s, e) => told = true;
                var poster = ProgramTests.Viewer(lv, "50");
                poster.PostComment("last words", "");
                Assert.True(ProgramTests.PumpUntil(() => Shows(frm, "last words")), "comment shown");
                // Ending the broadcast on the service must set ended_time and raise
                // DisconnectedServer, while the comment already shown stays in the grid.
                Stub("/stub/end/" + lv);
                Assert.True(ProgramTests.PumpUntil(() => cast.ended_time != 0 && told), "closed");
                var grid = Get<ChatGridView>(frm, "chatGridView1");
                Assert.True(ProgramTests.PumpUntil(() => Get<Label>(grid, "castinfo_pasttime").Text == "終了"), "shown as ended: " + Get<Label>(grid, "castinfo_pasttime").Text);
                Assert.Contains(Get<ChatGridView>(frm, "chatGridView1").getChats(cast.ms_thread), c => c.Message == "last words");

                // Closing all leaves only the all tab.
                Call(frm, "すべてを終了ToolStripMenuItem_Click", frm, EventArgs.Empty);
                Assert.Equal(1, Get<TabControl>(frm, "live_tabControl").TabPages.Count);
            });
        }

        [Fact]
        public void DisconnectButtonClosesTheSelectedBroadcastThenTakesItOff()
        {
            Window("55", (frm, cm) =>
            {
                string a = NewLive(), b = NewLive();
                Connect(frm, cm, a);
                var cast = Connect(frm, cm, b);
                bool told = false;
                ((IPluginHost)frm).DisconnectedServer += (s, e) => told = true;
                // The first click closes the selected broadcast b, the last one connected: its
                // socket is gone but its tab stays, 3 tabs in all. A second click takes the tab
                // off, leaving the all tab and a.
                Call(frm, "切断ToolStripButton_Click", frm, EventArgs.Empty);
                Assert.Null(cast.nicoWebSocket);
                Assert.True(ProgramTests.PumpUntil(() => told), "plug-ins told");
                Assert.Equal(3, Get<TabControl>(frm, "live_tabControl").TabPages.Count);
                Call(frm, "切断ToolStripButton_Click", frm, EventArgs.Empty);
                Assert.Equal(new[] { "すべて", a }, Get<TabControl>(frm, "live_tabControl").TabPages.Cast<TabPage>().Select(t => t.Text));
            });
        }

        [Fact]
        public void LostSocketsResumeFromTheLastComment()
        {
            Window("51", (frm, cm) =>
            {
                string lv = NewLive();
                Connect(frm, cm, lv);
                var poster = ProgramTests.Viewer(lv, "52");
                poster.PostComment("before", "");
                Assert.True(ProgramTests.PumpUntil(() => Shows(frm, "before")), "first comment");
                // Two rounds: a drop without a query, then one with socket=comment. The poster
                // reconnects each time, and each text carries the query, so "after" and
                // "after?socket=comment" differ.
                foreach (var drop in new[] { "", "?socket=comment" })
                {
                    poster.Close();
                    Stub("/stub/drop/" + lv + drop);
                    poster = ProgramTests.Viewer(lv, "52");
                    poster.PostComment("after" + drop, "");
                    Assert.True(ProgramTests.PumpUntil(() => Shows(frm, "after" + drop)), "resumed after " + drop);
                }
                // After a 1.5 second wait and one pump, late duplicates would already be in the
                // list; each text must then be there exactly once.
                System.Threading.Thread.Sleep(1500);
                Application.DoEvents();
                Assert.True(Shows(frm, "before") && Shows(frm, "after") && Shows(frm, "after?socket=comment"), "each comment once");
                poster.Close();
            });
        }

        [Fact]
        public void NetworkDownClosesTheSocketsAndNetworkUpResumesThem()
        {
            Window("57", (frm, cm) =>
            {
                string lv = NewLive();
                Connect(frm, cm, lv);
                // NetworkAvailabilityEventArgs has no public constructor, so the non-public one
                // taking the bool is called.
                Func<bool, System.Net.NetworkInformation.NetworkAvailabilityEventArgs> network = up => (System.Net.NetworkInformation.NetworkAvailabilityEventArgs)Activator.CreateInstance(typeof(System.Net.NetworkInformation.NetworkAvailabilityEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { up }, null);
                Call(frm, "NetworkChange_NetworkAvailabilityChanged", frm, network(false));
                var poster = ProgramTests.Viewer(lv, "58");
                poster.PostComment("while down", "");
                // The same wait and pump show that the comment posted while the network is down
                // has not arrived.
                System.Threading.Thread.Sleep(1500);
                Application.DoEvents();
                Assert.False(Shows(frm, "while down"), "no socket while the network is down");
                Call(frm, "NetworkChange_NetworkAvailabilityChanged", frm, network(true));
                // Once the network is back, the comment missed while it was down must be shown.
                Assert.True(ProgramTests.PumpUntil(() => Shows(frm, "while down")), "missed comment after the network is back");
                poster.Close();
            });
        }

        [Fact]
        public void DebugBroadcastFromTheUrlBox()
        {
            Window("53", (frm, cm) =>
            {
                // The "/bsp 1" command in the URL box opens a debug broadcast whose id starts with
                // "ts" and whose community is Const.TESTCommunity.
                Get<ToolStripComboBox>(frm, "Url_ComboBox").Text = "/bsp 1";
                Call(frm, "Url_ComboBox_KeyUp", frm, new KeyEventArgs(Keys.Return));
                Assert.True(ProgramTests.PumpUntil(() => cm.CurrentCast != null && cm.CurrentCast.liveid.StartsWith("ts")), "debug broadcast");
                Assert.Equal(Const.TESTCommunity, cm.CurrentCast.default_community);
                // The condition is always false, so this only pumps for 2 seconds; the result is
                // ignored.
                ProgramTests.PumpUntil(() => false, 2);   // the info panel shows it for a while
            });
        }

        [Fact]
        public void ConnectErrorsShowTheirMessages()
        {
            Window("54", (frm, cm) =>
            {
                frm.ConnectLivestream("not a broadcast", "u");
                // A malformed id is refused at once, so its message is checked without pumping.
                Assert.Equal("放送IDが不正です", Status(frm));

                string ended = NewLive();
                // A broadcast that has already ended on the service is refused with its own
                // message.
                Stub("/stub/end/" + ended);
                frm.ConnectLivestream(ended, "u");
                Assert.True(ProgramTests.PumpUntil(() => Status(frm) == "コミュニティ限定か、有料配信です"), "ended broadcast refused");

                // ServiceBase is static and shared, so it is pointed at port 9 on loopback for the
                // page fetch to fail, then restored in finally.
                Utility.ServiceBase = "http://127.0.0.1:9";
                try
                {
                    frm.ConnectLivestream(NewLive(), "u");
                    Assert.True(ProgramTests.PumpUntil(() => Status(frm) == "配信ページが取得できません"), "no page");
                }
                finally
                {
                    Utility.ServiceBase = Base;
                }
                // None of the three failed attempts leaves a current broadcast.
                Assert.Null(cm.CurrentCast);
            });
        }
    }
}
