/*
 * These tests drive the nicoView2 program through reflection on its internal Program class and
 * private Form1 members, inside ProgramTests.OnUiThread, waiting on the UI message loop with
 * PumpUntil. Each test first calls NewSettings to point the program's static settings fields at a
 * new temporary folder holding one account. Where a test needs the network, it sets
 * Utility.ServiceBase to the stub at Base. Answer starts a Forms timer that closes message boxes
 * with a fixed result and counts them. Static Program fields that Main or a test changes are put
 * back in finally blocks so later tests start from the defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GartaRex;
using nicoView2;
using nicoviewLink;
using valrodexPlugin2;
using Xunit;
using static Tests.ProgramTests;

namespace Tests
{
    /// <summary>The start: switches, the updater window, old and broken settings, the hand-off to a running copy.</summary>
    public class StartTests
    {
        /// <summary>
        /// The STUB_BASE environment variable overrides the local stub address; it is both the
        /// program's service base and the target of the /stub/release post.
        /// </summary>
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";
        /// <summary>
        /// Program is not public, so it is found by its full name in the assembly that holds Form1,
        /// and its fields and Main are reached by reflection.
        /// </summary>
        private static readonly Type Program = typeof(nicoView2.Form1).Assembly.GetType("nicoView2.Program");
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A fresh settings folder with one account, user id.</summary>
        private static string NewSettings(string id)
        {
            // The "N" format gives 32 hex digits with no dashes, so each call gets a folder of its
            // own and earlier runs leave nothing behind in it.
            string dir = Path.Combine(Path.GetTempPath(), "nv2start" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // One default user "u" whose userid and session carry the id; for example id 123456
            // gives the session user_session_123456_t.
            File.WriteAllText(Path.Combine(dir, "account.conf"), "<AccountList><default_user>u</default_user><users><AccountList_user><name>u</name><userid>" + id + "</userid><session>user_session_" + id + "_t</session></AccountList_user></users></AccountList>");
            // These statics outlive a single test, so every test calls NewSettings before it
            // starts the program or builds a window.
            Program.GetField("ConfigPath").SetValue(null, dir);
            Program.GetField("ConfigFileName").SetValue(null, "config.xml");
            Program.GetField("parmConfigPath").SetValue(null, true);
            return dir;
        }

        /// <summary>Answers every message box shown on this thread with the answer, and counts them.</summary>
        private static Func<int> Answer(DialogResult answer)
        {
            int count = 0;
            // A Windows Forms timer ticks on the thread that runs the message loop, including the
            // nested loop of a modal message box, so it can find and close a box while ShowDialog
            // is still waiting.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only boxes whose DialogResult is still None are taken, so a box still open on
                // the next tick is not counted twice; setting DialogResult is what closes the
                // modal box.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                {
                    count++;
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            // The closure reads the live counter, so the caller can check after the action how
            // many boxes appeared.
            return () => count;
        }

        private static AppSetting SettingOf(nicoView2.Form1 frm)
        {
            // Setting is a private instance field of Form1, so it is read through reflection with
            // the Private flags.
            return (AppSetting)typeof(nicoView2.Form1).GetField("Setting", Private).GetValue(frm);
        }

        [Fact]
        public void SwitchesPickTheSettingsAndOpenTheBroadcast()
        {
            OnUiThread(() =>
            {
                Utility.ServiceBase = Base;
                // The six-digit id names both the account and the broadcast, e.g. 123456 gives
                // lv123456, so a window left open by an earlier run cannot match.
                string id = new Random().Next(100000, 999999).ToString();
                string dir = NewSettings(id);
                string lv = "lv" + id;
                var boxes = Answer(DialogResult.No);
                bool connected = false;
                // This watcher lets Main's message loop end by closing the window, either 2
                // seconds after the connect or at the 20-second limit; in the second case
                // connected stays false and the assert below fails instead of hanging.
                var watch = new Timer { Interval = 100 };
                var end = DateTime.Now.AddSeconds(20);
                watch.Tick += (s, e) =>
                {
                    // the window of this start: a test that failed before may have left its own open
                    var frm = Application.OpenForms.OfType<nicoView2.Form1>().FirstOrDefault(f => !f.InvokeRequired);
                    // Before Main has created its window, ticks do nothing.
                    if (frm == null) return;
                    if (!connected && ((IPluginHost)frm).CurrentCast?.liveid == lv)
                    {
                        connected = true;
                        end = DateTime.Now.AddSeconds(2);   // the work that follows a connect ends first
                    }
                    if (DateTime.Now > end)
                    {
                        watch.Stop();
                        frm.Close();
                    }
                };
                watch.Start();
                // started from a folder that holds the program's allowadmin.txt
                string cwd = Directory.GetCurrentDirectory();
                File.WriteAllText(Path.Combine(dir, "allowadmin.txt"), "");
                Directory.SetCurrentDirectory(dir);
                try
                {
                    // Main is private and static, so its string[] is wrapped in an object[]; of
                    // the two broadcast arguments, the test expects the "watch/" one (lv plus the
                    // id) to be the connected one, not lv1.
                    Program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "/multi", "/path:" + dir, "/config:start.xml", "/selectmode:2", "lv1", "watch/" + lv } });
                }
                finally
                {
                    // The current directory belongs to the whole process, so it is restored even
                    // if Main throws.
                    Directory.SetCurrentDirectory(cwd);
                    // These statics, which Main sets from the switches, are put back to -1, true
                    // and null.
                    Program.GetField("select_mode").SetValue(null, -1);
                    Program.GetField("singleInstance").SetValue(null, true);
                    Program.GetField("Current_lid").SetValue(null, null);
                }
                Assert.True(connected, "the broadcast of the argument is opened");
                Assert.Equal(dir, Program.GetField("ConfigPath").GetValue(null));
                Assert.True(File.Exists(Path.Combine(dir, "start.xml")), "the settings are written to the /config file");
                Assert.Equal(1, boxes());   // mode 2 has no settings: the offer to copy mode 1's, answered No
            });
        }

        [Fact]
        public void DebugModeHandsTheSelectedCommentToThePlugins()
        {
            OnUiThread(() =>
            {
                NewSettings("1");
                // The flag has to be set before the constructor runs; both it and
                // Utility.debugmode are cleared right after construction so no other test sees
                // debug mode.
                Program.GetField("debugmode").SetValue(null, true);
                nicoView2.Form1 frm;
                try
                {
                    frm = new nicoView2.Form1(new string[0]);
                }
                finally
                {
                    Program.GetField("debugmode").SetValue(null, false);
                    Utility.debugmode = false;
                }
                frm.Show();
                try
                {
                    IPluginHost host = frm;
                    // The private toolCommand is called with "/normal 1" to open a broadcast
                    // before the post below.
                    typeof(nicoView2.Form1).GetMethod("toolCommand", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { "/normal 1" });
                    Assert.True(PumpUntil(() => host.CurrentCast != null));
                    host.PostComment("デバッグ", "");
                    Assert.True(PumpUntil(() => host.Chats.Any(c => c.Message == "デバッグ")));
                    // The first cell of the first grid row is selected, because the context-menu
                    // item acts on the selection.
                    var rows = (DataGridView)frm.Controls.Find("bufferedDataGridView1", true)[0];
                    rows.ClearSelection();
                    rows.Rows[0].Cells[0].Selected = true;

                    chat handed = null;
                    host.ReceiveChat += (s, e) => handed = e.Chat;
                    var menu = (ContextMenuStrip)typeof(nicoView2.Form1).GetField("ChatRightClickMenu", Private).GetValue(frm);
                    // The text check makes sure index 0 really is the send-to-plug-ins item before
                    // it is clicked.
                    Assert.Equal("コメントをプラグインに送る", menu.Items[0].Text);
                    menu.Items[0].PerformClick();
                    Assert.True(PumpUntil(() => handed != null && handed.Message == "デバッグ"), "the comment reaches the plug-ins");
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        [Fact]
        public void UpdaterOffersANewerReleaseAndUpdatingEndsTheStart()
        {
            OnUiThread(() =>
            {
                Utility.ServiceBase = Base;
                string dir = NewSettings("1");
                // The revision is picked from 1 to 98, so only the fourth part of the version
                // differs.
                string version = "1.0.0." + new Random().Next(1, 99);
                using (var http = new HttpClient())
                {
                    // Blocking on Result keeps the release registered at the stub before the
                    // updater window asks for it.
                    http.PostAsync(Base + "/stub/release?version=" + version + "&description=fixes", null).Result.Dispose();
                }
                // Only the revision is newer: it counts with allowRelVerup.txt alone, so the window closes by itself.
                var updater = new velriVo.Form1();
                updater.Show();
                Assert.True(PumpUntil(() => updater.IsDisposed), "nothing newer: the window closes");

                // The file goes into the settings folder set by NewSettings; a fresh updater
                // window then offers the revision-only release.
                File.WriteAllText(Path.Combine(dir, "allowRelVerup.txt"), "");
                updater = new velriVo.Form1();
                updater.Show();
                var update = (Button)updater.Controls.Find("updateButton", true)[0];
                Assert.True(PumpUntil(() => update.Enabled), "the newer release is offered");
                Assert.Contains(version, updater.Controls.Find("messageLabel", true)[0].Text);
                // OK is the answer to the boxes that updating shows.
                Answer(DialogResult.OK);
                update.PerformClick();
                try
                {
                    Assert.True(PumpUntil(() => updater.IsDisposed));
                    // Appliupdate is a static flag, so it is cleared in finally whatever the
                    // asserts do.
                    Assert.True((bool)Program.GetField("Appliupdate").GetValue(null), "the main window is not opened");
                }
                finally
                {
                    Program.GetField("Appliupdate").SetValue(null, false);
                }
            });
        }

        [Fact]
        public void OldAndBrokenSettingsAreRecovered()
        {
            OnUiThread(() =>
            {
                string dir = NewSettings("1");
                // An old binary config.bin carrying lastLive lv777, which must survive the upgrade
                // to config.xml.
                var old = new AppSetting(1) { lastLive = "lv777" };
                using (var fs = File.Create(Path.Combine(dir, "config.bin")))
                {
                    new BinaryFormatter().Serialize(fs, old);
                }
                // A separate AppSetting2 file with ssblock true, which must be merged into the
                // loaded settings.
                File.WriteAllText(Path.Combine(dir, AppSetting2.FileName), "<AppSetting2><ssblock>true</ssblock></AppSetting2>");
                var boxes = Answer(DialogResult.OK);
                var frm = new nicoView2.Form1(new string[0]);
                Assert.Equal("lv777", SettingOf(frm).lastLive);
                Assert.True(SettingOf(frm).ssblock, "config2.xml is merged");
                Assert.True(File.Exists(Path.Combine(dir, "config.xml")), "config.bin is upgraded to config.xml");
                // The window is never shown; Dispose alone ends it before the second start.
                frm.Dispose();

                // a broken config.xml: the copy kept at the last good start is used
                File.Copy(Path.Combine(dir, "config.xml"), Path.Combine(dir, "config.xml.bak"));
                // Cut-off XML that cannot be parsed, so the settings must come from
                // config.xml.bak.
                File.WriteAllText(Path.Combine(dir, "config.xml"), "<AppSetting><lastLive>");
                frm = new nicoView2.Form1(new string[0]);
                Assert.Equal("lv777", SettingOf(frm).lastLive);
                // The counter covers both constructions, since one Answer timer ran through both.
                Assert.Equal(2, boxes());
                frm.Dispose();
            });
        }

        [Fact]
        public void RunningCopyOpensAndPostsWhatAnotherStartHandsOver()
        {
            OnUiThread(() =>
            {
                Utility.ServiceBase = Base;
                string id = new Random().Next(100000, 999999).ToString();
                NewSettings(id);
                var frm = new nicoView2.Form1(new string[0]);
                frm.Show();
                try
                {
                    IPluginHost host = frm;
                    // the object the window serves to another start; that start's calls arrive on a channel thread
                    var remote = (RemoteObject)typeof(nicoView2.Form1).GetField("m_remote", Private).GetValue(frm);
                    // Task.Run makes the call arrive from a pool thread, and the UI thread keeps
                    // pumping, so the window must hand the work to its own thread without a
                    // deadlock.
                    var call = System.Threading.Tasks.Task.Run(() => remote.connectLive("lv" + id));
                    Assert.True(PumpUntil(() => call.IsCompleted && host.CurrentCast?.liveid == "lv" + id), "the handed id is opened");

                    // an owner comment, on a debug broadcast of one's own
                    typeof(nicoView2.Form1).GetMethod("toolCommand", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { "/owner 1" });
                    // is_owner 1 marks the opened debug broadcast as one's own, which an owner
                    // comment needs.
                    Assert.True(PumpUntil(() => host.CurrentCast != null && host.CurrentCast.is_owner == 1));
                    call = System.Threading.Tasks.Task.Run(() => remote.RemotePostOwnerComment("引き継ぎ", "red", "name"));
                    Assert.True(PumpUntil(() => call.IsCompleted && host.Chats.Any(c => c.Message == "引き継ぎ")), "the handed owner comment is posted");
                }
                finally
                {
                    frm.Close();
                }
            });
        }
    }
}
