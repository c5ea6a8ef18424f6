/*
 * Checks the log database through the static clsDatabase and UserDAO, and through the main
 * window's log viewer. The database tests share clsDatabase's static state, so OpenDatabase
 * finalizes whatever is open, points the setting at a new temporary folder and initializes, and
 * each such test ends with _Finalize. The window test connects to a broadcast on the stub server,
 * posts two comments and ends the broadcast over HTTP. It then removes the broadcast through a
 * menu item, finds the saved row in the log viewer and replays it. The import test writes SQLite
 * files in the older layouts with plain SQL and checks what the importers read back.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using GartaRex;
using GartaRex.WebSocket;
using nicoView2;
using nicoView2.data;
using valrodexPlugin2;
using Xunit;

namespace Tests
{
    /// <summary>The log database (clsDatabase, UserDAO), its windows and the imports of older files.</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// The stub server's address comes from the STUB_BASE environment variable and falls back
        /// to loopback port 5080.
        /// </summary>
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";
        /// <summary>
        /// The menu items and child windows the tests click are private instance fields, so they
        /// are read by reflection with these flags.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets a folder, and
            // a database, that no other test uses.
            string dir = Path.Combine(Path.GetTempPath(), "nv2db" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Opens a new log database in a folder of its own, as the program does at start.</summary>
        private static string OpenDatabase()
        {
            string dir = NewFolder();
            // Order matters here: any database a previous test left open is closed first, and the
            // setting is replaced before Initialize so that Initialize uses the new DataPath.
            clsDatabase._Finalize();
            clsDatabase.setting = new AppSetting(1) { DataPath = dir };
            clsDatabase.Initialize();
            return dir;
        }

        private static void Execute(string file, params string[] sql)
        {
            // Each statement runs in the order given, and one that fails throws and skips the
            // rest. Disposing the connection closes the file before the importer opens it.
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                foreach (var s in sql) new System.Data.SQLite.SQLiteCommand(s, conn).ExecuteNonQuery();
            }
        }

        [Fact]
        public void LogViewerListsAndReplaysABroadcastTheProgramSaved()
        {
            ProgramTests.OnUiThread(() =>
            {
                var frm = ProgramTests.NewMainWindow("41");
                frm.Show();
                try
                {
                    IPluginHost host = frm;
                    // Random.Next excludes its upper bound, so ids run from lv100000 to lv999998,
                    // making the broadcast new for this run.
                    string lv = "lv" + new Random().Next(100000, 999999);
                    frm.ConnectLivestream(lv, "u");
                    Assert.True(ProgramTests.PumpUntil(() => host.CurrentCast != null && host.CurrentCast.liveid == lv), "connected");
                    var poster = ProgramTests.Viewer(lv, "42");
                    poster.PostComment("ログ一", "");
                    poster.PostComment("ログ二", "");
                    // Only messages with the "ログ" prefix are counted, so other chats the host
                    // shows don't affect the count of two.
                    Assert.True(ProgramTests.PumpUntil(() => host.Chats.Count(c => c.Message.StartsWith("ログ")) == 2), "comments shown");
                    poster.Close();

                    // The broadcast ends and is removed: its row and comments are saved.
                    using (var http = new HttpClient()) http.PostAsync(Base + "/stub/end/" + lv, null).Wait();
                    // The test waits until the host marks the cast disconnected before it clicks
                    // the menu item, so the removal comes after the end.
                    Assert.True(ProgramTests.PumpUntil(() => host.CurrentCast != null && host.CurrentCast.SetDisconnect), "ended");
                    ((ToolStripMenuItem)typeof(Form1).GetField("すべてを終了ToolStripMenuItem", Private).GetValue(frm)).PerformClick();
                    Assert.True(ProgramTests.PumpUntil(() => host.CurrentCast == null), "removed");

                    ((ToolStripMenuItem)typeof(Form1).GetField("ログ表示ToolStripMenuItem", Private).GetValue(frm)).PerformClick();
                    // Clicking the menu item creates the log viewer window, which the form keeps
                    // in this private field.
                    var viewer = (Form)typeof(Form1).GetField("Logviewfrm2", Private).GetValue(frm);
                    var list = (ListView)viewer.Controls.Find("bufferedListView1", true).Single();
                    var row = list.Items.Cast<ListViewItem>().Single(i => i.Text == lv);
                    // The fifth column of the saved broadcast's row must read "2", the number of
                    // comments posted above.
                    Assert.Equal("2", row.SubItems[4].Text);
                    row.Selected = true;
                    ((ToolStripMenuItem)viewer.GetType().GetField("開くOToolStripMenuItem", Private).GetValue(viewer)).PerformClick();
                    Assert.True(ProgramTests.PumpUntil(() => host.Chats.Count(c => c.Message.StartsWith("ログ")) == 2), "log replayed");
                    Assert.Equal("保存ログ", host.CurrentCast.room_label);
                }
                finally
                {
                    // The viewer's icon thread ends with the viewer.
                    (typeof(Form1).GetField("Logviewfrm2", Private).GetValue(frm) as Form)?.Close();
                    // The window is closed in finally so that a failed assertion doesn't leave it
                    // open on the shared UI thread.
                    frm.Close();
                }
            });
        }

        [Fact]
        public void DataManagementListsAndDeletesStoredData()
        {
            OpenDatabase();
            // The live gets thread "500" and community "co5", and SaveChats below is given the
            // same three keys so that the chats belong to this live.
            var cast = new broadcast(new LiveLogInfo { LiveId = "lv5", thread = "500", LiveName = "five", CommunityId = "co5", Date = DateTime.Now });
            clsDatabase.SaveLive(cast);
            // This makes three chats with messages c1 to c3 from users u1 to u3. The chat ids read
            // back later are "1", "2" and "3".
            var chats = Enumerable.Range(1, 3).Select(n => new chat(false, 0, DateTime.Now, "", "c" + n, n, "500", "u" + n, n)).ToArray();
            clsDatabase.SaveChats(chats, "lv5", "co5", "500");

            // Single requires exactly one community after one saved live.
            var community = clsDatabase.GetCommunityManageDataForLive().Single();
            Assert.Equal("co5", community.Id);
            var live = clsDatabase.GetLiveManageData("co5").Single();
            // Value1 joins the live id and name with a colon. Value2 is the chat count followed by
            // "コメント", so the three saved chats give "3コメント".
            Assert.Equal("lv5:five", live.Value1);
            Assert.Equal("3コメント", live.Value2);
            Assert.Equal(new[] { "1", "2", "3" }, clsDatabase.GetChatLiveManageData("lv5", "500").Select(c => c.Id).ToArray());

            // The third array selects chats by thread Id "500" and Value1 "2". The counts that
            // follow, 1 live and 3 − 1 = 2 chats, show that exactly one chat was removed.
            clsDatabase.DeleteLivesData(new ManagingData[0], new ManagingData[0], new[] { new ManagingData { Id = "500", Value1 = "2" } });
            clsDatabase.CountTableRows(out long lives, out long count);
            Assert.Equal(1, lives);
            Assert.Equal(2, count);
            // Deleting the community also removes its live and remaining chats. After Vacuum the
            // live and chat counts add up to 0.
            clsDatabase.DeleteLivesData(new[] { community }, new ManagingData[0], new ManagingData[0]);
            clsDatabase.Vacuum();
            clsDatabase.CountTableRows(out lives, out count);
            Assert.Equal(0, lives + count);
            // This releases the static database so the next test can open a new one.
            clsDatabase._Finalize();
        }

        [Fact]
        public void ImportsTheOtherToolsAndTheOlderVersionsFiles()
        {
            // UserDAO opens the same folder that clsDatabase was just pointed at.
            string dir = OpenDatabase();
            var dao = new UserDAO(dir);
            // The start time is an hour ago in .NET ticks, because that is how this layout stores
            // start and date.
            long start = DateTime.Now.AddHours(-1).Ticks;

            // The other tool keeps start and date as ticks, no anonymity column and numbers beyond 16 bits.
            string nwhois = Path.Combine(dir, "log3.sqlite");
            Execute(nwhois,
                "CREATE TABLE live (id TEXT, name TEXT, start INTEGER, cid TEXT, caster TEXT)",
                "CREATE TABLE chat (no INTEGER, lid TEXT, uid TEXT, cid TEXT, message TEXT, mail TEXT, vpos INTEGER, date INTEGER, type INTEGER, thread INTEGER)",
                "INSERT INTO live VALUES ('lv7', 'seven', " + start + ", 'co7', 'caster')",
                "INSERT INTO chat VALUES (40000, 'lv7', '123', 'co7', 'named', '', 1, " + start + ", 1, 700)",
                "INSERT INTO chat VALUES (40001, 'lv7', 'a:Xyz', 'co7', 'anonymous', '184', 2, " + start + ", 0, 700)");
            Assert.True(clsDatabase.Import_nwhois(nwhois));
            // The window covers the last day in Unix seconds. The imported start, converted from
            // ticks an hour ago, must fall inside it for Single to find exactly this live.
            var info = clsDatabase.GetLiveInfos2(Utility.DateTimeToUnixTime(DateTime.Now.AddDays(-1)), Utility.DateTimeToUnixTime(DateTime.Now)).Single();
            Assert.Equal(2, info.Comment);
            var loaded = clsDatabase.LoadChat(new broadcast(info)).ToArray();
            Assert.Equal(new[] { 40000, 40001 }, loaded.Select(c => c.No).ToArray());
            // With no anonymity column in the source file, anonymity is expected to come out as
            // false for the first comment and true for the second.
            Assert.Equal(new[] { false, true }, loaded.Select(c => c.Anonymity).ToArray());

            // The older version's file has this version's tables, and the communities beside them.
            string v2 = Path.Combine(dir, "database2.sqlite");
            Execute(v2,
                "CREATE TABLE live (thread TEXT, id TEXT, name TEXT, start INTEGER, cid TEXT, caster TEXT, server TEXT, port INTEGER)",
                "CREATE TABLE chat (no INTEGER, lid TEXT, uid TEXT, cid TEXT, message TEXT, mail TEXT, vpos INTEGER, date INTEGER, premium INTEGER, anonymity INTEGER, thread TEXT, locale TEXT)",
                "CREATE TABLE community (id TEXT, name TEXT, owner TEXT)",
                "INSERT INTO live VALUES ('800', 'lv8', 'eight', " + Utility.DateTimeToUnixTime(DateTime.Now) + ", 'co8', 'caster', '', 0)",
                "INSERT INTO live VALUES ('801', 'lv9', 'nine', " + DateTime.Today.AddDays(-30).Ticks + ", 'co8', 'caster', '', 0)",
                "INSERT INTO chat VALUES (1, 'lv8', '9', 'co8', 'old', '', 0, " + start + ", 0, 0, '800', 'jp')",
                "INSERT INTO community VALUES ('co8', 'eight community', '9')");
            // Both importers read the same file: clsDatabase takes the live and chat tables, and
            // UserDAO takes the community table.
            Assert.Equal(clsDatabase.ImportResult.Success, clsDatabase.Import_Valrodex(v2));
            Assert.Equal(UserDAO.ImportResult.Success, dao.Import_Valrodex(v2));
            // The live is looked up by its id and thread "800", and its single imported chat must
            // keep its message.
            Assert.Equal("old", clsDatabase.LoadChat(new broadcast(clsDatabase.GetLiveInfo("lv8", "800"))).Single().Message);
            Assert.Equal("eight community", dao.GetCommunityName("co8"));
            // of the past week: not the broadcast that the older file keeps in ticks from a month ago
            Assert.Equal(new[] { "lv8" }, clsDatabase.GetLiveInfoList("co8").Select(l => l.LiveId).ToArray());
            // The static database is released for the tests that follow.
            clsDatabase._Finalize();
        }
    }
}
