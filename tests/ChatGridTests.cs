/*
 * Tests the comment grid control and the main window's grid menus, reaching private fields and
 * methods by reflection. Some tests host a bare grid in a throwaway form. Others use
 * WithMainWindow, which builds the main window on a UI thread, connects it to a random broadcast,
 * runs the body and always closes the window. Post sends a comment through the host and pumps the
 * message loop until that comment appears in host.Chats. NewSetting gives each bare grid default
 * settings and an icon cache folder of its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;
using nicoView2;
using nicoView2.data;
using valrodexPlugin2;
using Xunit;

namespace Tests
{
    /// <summary>The comment grid and the main window's grid menus, on comments posted through the stand-in.</summary>
    public class ChatGridTests
    {
        /// <summary>
        /// Base address of the service the tests talk to: STUB_BASE when set, otherwise the local
        /// default.
        /// </summary>
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";

        /// <summary>
        /// Looks the field up by exact name; a wrong name makes GetField return null and the call
        /// then throws NullReferenceException rather than failing an assertion.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // The overload is chosen from the runtime types of args, so they must match the
            // parameter types exactly; a null argument throws in a.GetType().
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        /// <summary>The main window as Program.Main makes it, connected to a new broadcast, on a UI thread of its own.</summary>
        private static void WithMainWindow(Action<Form1, IPluginHost> body, string dir = null)
        {
            ProgramTests.OnUiThread(() =>
            {
                // Uses the folder passed in, or else a new one, so a test can hand the same folder
                // to two windows in turn.
                var frm = ProgramTests.MainWindowIn(dir ?? ProgramTests.NewSettingsFolder("41"));
                frm.Show();
                try
                {
                    IPluginHost host = frm;
                    bool connected = false;
                    // Subscribed before ConnectLivestream is called, so the event cannot fire
                    // unseen.
                    host.ConnectedServer += (s, e) => connected = true;
                    // A random six-digit id such as lv123456 gives each window a broadcast of its
                    // own.
                    string lv = "lv" + new Random().Next(100000, 999999);
                    frm.ConnectLivestream(lv, "u");
                    // The body runs only after the event has fired and CurrentCast carries this
                    // exact id.
                    Assert.True(ProgramTests.PumpUntil(() => connected && host.CurrentCast != null && host.CurrentCast.liveid == lv), "connected");
                    body(frm, host);
                }
                finally
                {
                    // Closed in finally, so a failed assertion in the body still closes the
                    // window.
                    frm.Close();
                }
            });
        }

        /// <summary>Posts through the window, as its comment box does, and waits until the comment is back in the grid.</summary>
        private static chat Post(IPluginHost host, string text, string command = "")
        {
            host.PostComment(text, command);
            Assert.True(ProgramTests.PumpUntil(() => host.Chats.Any(c => c.Message == text)), "comment shown: " + text);
            // The last match is returned, so the newest comment is used when the same text was
            // posted more than once.
            return host.Chats.Last(c => c.Message == text);
        }

        private static AppSetting NewSetting()
        {
            var setting = new AppSetting(1);
            // CheckDefault fills the default values before the icon cache is pointed at a fresh
            // temp folder named by a GUID, which keeps tests from seeing each other's cached
            // icons.
            setting.CheckDefault();
            setting.IconCachePath = Path.Combine(Path.GetTempPath(), "nv2icons" + Guid.NewGuid().ToString("N"));
            return setting;
        }

        [Fact]
        public void GridLayoutSurvivesARestart()
        {
            // Both windows share this folder, so the second window reads whatever the first one
            // saved when it was closed.
            string dir = ProgramTests.NewSettingsFolder("42");
            WithMainWindow((frm, host) =>
            {
                // The column is found by name inside the grid's inner DataGridView; Single throws
                // if the find does not return exactly one grid.
                var column = Field<ChatGridView>(frm, "chatGridView1").Controls.Find("bufferedDataGridView1", true).OfType<DataGridView>().Single().Columns["Message_DataGridViewTextBoxColumn"];
                column.HeaderText = "本文";
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }, dir);
            WithMainWindow((frm, host) =>
            {
                var column = Field<ChatGridView>(frm, "chatGridView1").Controls.Find("bufferedDataGridView1", true).OfType<DataGridView>().Single().Columns["Message_DataGridViewTextBoxColumn"];
                Assert.Equal("本文", column.HeaderText);
                Assert.Equal(DataGridViewContentAlignment.MiddleCenter, column.DefaultCellStyle.Alignment);
            }, dir);
        }

        [Fact]
        public void NameAndIconOfACommenterAreFetched()
        {
            ProgramTests.OnUiThread(() =>
            {
                // The web utility is pointed at the test service before anything is fetched. The
                // page is fetched on a pool thread and waited on before the grid is built.
                Utility.ServiceBase = Base;
                System.Threading.Tasks.Task.Run(() => nicoWebAPI.getNiconamaPage("lv43", "user_session_43_t")).Wait();
                var setting = NewSetting();
                setting.NameAutoGet = true;
                var grid = new ChatGridView { Setting1 = setting };
                var cast = new broadcast("lv43", "t", 1, false, false, 0);
                var user = new UserInfo("43", cast.Coid, cast.liveid);
                grid.FilterThreads.Add(cast);
                // The user is queued with the grid; calling the private getImage with a plain
                // object then runs the fetch. The asserts follow at once without pumping, so the
                // test relies on getImage finishing within the call.
                grid.addImageGetter(cast, user);
                Call(grid, "getImage", new object());
                Assert.Equal("user43", user.CharaName);
                Assert.NotNull(user.icon);
                // The icon is cached under the user id, so user 43 gives 43.png in the cache
                // folder.
                Assert.True(File.Exists(Path.Combine(setting.IconCachePath, "43.png")));
            });
        }

        [Fact]
        public void OwnCommentIsMarkedForItsFrame()
        {
            // yourpost is expected on a comment that the window itself posted.
            WithMainWindow((frm, host) => Assert.True(Post(host, "わたしのコメント").yourpost));
        }

        [Fact]
        public void DoubleClickOnACommentTogglesItsUserColour()
        {
            WithMainWindow((frm, host) =>
            {
                var c = Post(host, "色を変えて");
                // A new commenter starts with a Transparent back colour, so any other colour
                // afterwards shows the toggle took effect.
                Assert.Equal(System.Drawing.Color.Transparent, c.userinfo.backColor);
                var grid = Field<ChatGridView>(frm, "chatGridView1");
                // The protected OnDoubleClick overload is called directly, with the No column
                // named as the clicked column.
                grid.GetType().GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DoubleClickUserEventArgs) }, null)
                    .Invoke(grid, new object[] { new DoubleClickUserEventArgs(c, "No_DataGridViewTextBoxColumn") });
                Assert.NotEqual(System.Drawing.Color.Transparent, c.userinfo.backColor);
            });
        }

        [Fact]
        public void PerUserWindowShowsTheIconOfTheGrid()
        {
            WithMainWindow((frm, host) =>
            {
                var c = Post(host, "アイコンを見て");
                // An icon URL is set before the per-user window opens, so that window has an icon
                // to load; the grid's icons are expected at 32 by 32.
                c.userinfo.IconUrl = "https://secure-dcdn.cdn.nimg.jp/nicoaccount/usericon/0/41.jpg";
                Field<ChatGridView>(frm, "chatGridView1").ListUserMessage(c.userinfo);
                var window = Application.OpenForms.OfType<nicoView2.sub.UserInfo>().Single();
                // With no image, ?. makes the comparison null against a size, so the test fails
                // instead of throwing.
                Assert.Equal(new System.Drawing.Size(32, 32), window.PictureBox1.Image?.Size);
                window.Close();
            });
        }

        [Fact]
        public void TooltipOfACommentQuotesTheCommentItAnswers()
        {
            ProgramTests.OnUiThread(() =>
            {
                var setting = NewSetting();
                // Tooltips are off unless this setting is true.
                setting.CommentUseToolTip = true;
                var grid = new ChatGridView { Setting1 = setting };
                using (var form = new Form())
                {
                    form.Controls.Add(grid);
                    form.Show();
                    // Both comments are on thread "100"; the second starts with >>1, a reference
                    // to comment number 1.
                    grid.AddRange(new[] { new chat(false, 0, DateTime.Now, "", "最初", 1, "100", "1", 0), new chat(false, 0, DateTime.Now, "", ">>1 そうだね", 2, "100", "2", 0) });
                    var rows = grid.Controls.Find("bufferedDataGridView1", true).OfType<DataGridView>().Single();
                    // as the mouse enters the message cell of the answer
                    typeof(DataGridView).GetMethod("OnCellMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { new DataGridViewCellEventArgs(6, 1) });
                    // The tooltip should start with the quoted comment as "no.1 :" plus its text,
                    // then a line holding only the arrow, before the answer itself.
                    Assert.StartsWith("no.1 :最初\n↑\n", Field<ToolTip>(grid, "toolTip1").GetToolTip(rows));
                }
            });
        }

        [Fact]
        public void CollapsedInfoPanelExpandsAgainAndItsLayoutIsSaved()
        {
            ProgramTests.OnUiThread(() =>
            {
                // Dock fill in an 800 by 400 form gives the info panel room to collapse and
                // expand.
                var grid = new ChatGridView { Setting1 = NewSetting(), Dock = DockStyle.Fill };
                using (var form = new Form { Size = new System.Drawing.Size(800, 400) })
                {
                    form.Controls.Add(grid);
                    form.Show();
                    var panel = Field<SplitContainer>(grid, "castInfoPanel");
                    // HidePanel does not finish within the call: the test pumps for up to 5
                    // seconds until the panel is 18 pixels high and the private _state reads 0.
                    // That field is read as object and unboxed to int because its type is not
                    // visible here.
                    grid.HidePanel();
                    Assert.True(ProgramTests.PumpUntil(() => panel.Height == 18 && (int)Field<object>(grid, "_state") == 0, 5), "collapsed");
                    // The status icon's click handler expands the panel again, to 75 pixels.
                    Call(grid, "statusPanelIcon_Click", grid, EventArgs.Empty);
                    Assert.True(ProgramTests.PumpUntil(() => panel.Height == 75, 5), "expanded");

                    // The layout is written to a unique temp file and loaded into a fresh grid;
                    // the two XML strings must match exactly.
                    string file = Path.Combine(Path.GetTempPath(), "casterInfo" + Guid.NewGuid().ToString("N") + ".xml");
                    XElement layout = grid.getCastInfo();
                    grid.SaveInfoSetting(file, layout);
                    var again = new ChatGridView { Setting1 = NewSetting() };
                    again.LoadInfoSetting(file);
                    Assert.Equal(layout.ToString(), again.getCastInfo().ToString());
                }
            });
        }

        [Fact]
        public void FindSelectsEachMatchInTurn()
        {
            WithMainWindow((frm, host) =>
            {
                var first = Post(host, "りんご 1");
                Post(host, "みかん");
                var second = Post(host, "りんご 2");
                var grid = Field<ChatGridView>(frm, "chatGridView1");
                // The filter is set to the current broadcast so that findChat searches that
                // broadcast's comments.
                grid.SetFilter(host.CurrentCast);
                // The first search selects the first match. Searching with empty text and the last
                // flag true moves to the next match. It returns false once no match is left.
                Assert.True(grid.findChat("りんご", true, false));
                // Message and number are compared as one string rather than by reference, since
                // the grid may hand back another instance.
                Assert.Equal(first.Message + first.No, grid.GetSelectedChat().Message + grid.GetSelectedChat().No);
                Assert.True(grid.findChat("", true, true));
                Assert.Equal(second.Message + second.No, grid.GetSelectedChat().Message + grid.GetSelectedChat().No);
                Assert.False(grid.findChat("", true, true));
            });
        }

        [Fact]
        public void RightClickOnACommentWithALinkOffersItsUrl()
        {
            WithMainWindow((frm, host) =>
            {
                // The message carries co1234, a community id; the menu is expected to offer the
                // community page built from it.
                var c = Post(host, "見て co1234");
                var grid = Field<ChatGridView>(frm, "chatGridView1");
                grid.SetFilter(host.CurrentCast);
                grid.selectChat(c);
                var menu = Field<ContextMenuStrip>(frm, "ChatRightClickMenu");
                // as a right click on the grid does: Mono's Show(control, point) alone names no source control
                menu.GetType().GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(menu, new object[] { grid });
                menu.Show(grid, new System.Drawing.Point(10, 10));
                var item = Field<ToolStripMenuItem>(frm, "uRLをコピーToolStripMenuItem");
                Assert.True(item.Available);
                Assert.Equal("https://com.nicovideo.jp/community/co1234", item.Tag);
                menu.Close();
            });
        }

        [Fact]
        public void SaveStoresTheCommentsInTheLog()
        {
            WithMainWindow((frm, host) =>
            {
                // A GUID makes the text unique, so the log search can only match this run's
                // comment.
                string text = "保存して " + Guid.NewGuid().ToString("N");
                Post(host, text);
                Field<ToolStripMenuItem>(frm, "保存SToolStripMenuItem").PerformClick();
                // The save menu item is clicked, then the log database is searched for the text.
                Assert.Contains(clsDatabase.SearchChat(text), c => c.Message == text);
            });
        }

        [Fact]
        public void FilterShowsOneBroadcastOrAll()
        {
            ProgramTests.OnUiThread(() =>
            {
                var grid = new ChatGridView { Setting1 = NewSetting() };
                var rows = grid.Controls.Find("bufferedDataGridView1", true).OfType<DataGridView>().Single();
                // The broadcast id "100" matches the thread of the first comment only.
                var a = new broadcast("100");
                grid.AddRange(new[] { new chat(false, 0, DateTime.Now, "", "a", 1, "100", "1", 0), new chat(false, 0, DateTime.Now, "", "b", 1, "200", "2", 0) });
                // Filtering on one broadcast shows 1 of the 2 rows; the list overload with both
                // flags true shows both.
                grid.SetFilter(a, false);
                Assert.Equal(1, rows.RowCount);
                grid.SetFilter(new System.Collections.Generic.List<broadcast> { a }, true, true);
                Assert.Equal(2, rows.RowCount);
            });
        }

        [Fact]
        public void CommentOnTheNgListOfEveryBroadcastIsFiltered()
        {
            WithMainWindow((frm, host) =>
            {
                // A comment-type, partial-match NG entry is added to the window's comment checker.
                // A post containing the word is then marked FilteringResult, while one without it
                // stays None.
                Field<nicoView2.sub.CommentCheck>(frm, "commmentChecker").list.Add(new NGClient(NGClient.TYPE.コメント, NGClient.OPTION.部分一致, "だめ"));
                Assert.Equal(Filteringtype.FilteringResult, Post(host, "これはだめな言葉").FilteredReason);
                Assert.Equal(Filteringtype.None, Post(host, "これはよい言葉").FilteredReason);
            });
        }
    }
}
