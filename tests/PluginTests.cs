/*
 * Checks the plug-ins the main window loads, plus its speech link, all on the UI thread through
 * the ProgramTests helpers. AsOwner makes a window for a random user n and sends the plug-ins'
 * data to a new temporary folder. It runs the optional beforeShow step, shows the window and waits
 * for the plug-in list. It then connects to lv{n} and waits until owner comments can be posted
 * before running the body, and the window is closed in finally. Field reads private fields by
 * reflection. Plugin returns a plug-in by class name as dynamic, so its members can be used
 * without referring to its types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using valrodexPlugin2;
using Xunit;
using static Tests.ProgramTests;

namespace Tests
{
    /// <summary>
    /// The plug-ins of the program's plug-in folder, loaded by the main window, and its speech link. The broadcast lvN
    /// belongs to user N on the stand-in, so each test connects as the owner of a new broadcast.
    /// </summary>
    public class PluginTests
    {
        private static readonly string Base = Environment.GetEnvironmentVariable("STUB_BASE") ?? "http://127.0.0.1:5080";

        /// <summary>
        /// GetField is called on the object's runtime type, and private fields declared on a base
        /// class aren't returned, so the field must be declared on that exact type.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Runs body with a shown main window connected to its own broadcast, once the plug-ins are loaded.</summary>
        private static void AsOwner(Action<nicoView2.Form1, string> body, Action<nicoView2.Form1> beforeShow = null)
        {
            OnUiThread(() =>
            {
                string n = new Random().Next(100000, 999999).ToString();
                var frm = NewMainWindow(n);
                // The plug-ins' data folder is the user's own (LocalApplicationData) whatever the settings folder: a new one here.
                var data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nv2plugins" + n)).FullName;
                // Replacing the data folder before Show makes each test start with a new folder.
                Field<nicoView2.AppSetting>(frm, "Setting").AppDataPath = data;
                // beforeShow runs before Show, so files it writes are already there when the
                // plug-ins load and read their settings.
                beforeShow?.Invoke(frm);
                frm.Show();
                try
                {
                    IPluginHost host = frm;
                    Assert.True(PumpUntil(() => Field<List<IPlugin>>(frm, "plugins") != null), "plug-ins loaded");
                    frm.ConnectLivestream("lv" + n, "u");
                    // CanPostOwnerComment becoming true confirms that user n owns lv{n}, which the
                    // owner-comment checks rely on.
                    Assert.True(PumpUntil(() => host.CurrentCast != null && host.CanPostOwnerComment), "connected as owner");
                    body(frm, n);
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        private static dynamic Plugin(nicoView2.Form1 frm, string className)
        {
            // Single throws if no loaded plug-in, or more than one, has this class name.
            return Field<List<IPlugin>>(frm, "plugins").Single(p => p.GetType().Name == className);
        }

        private static bool OwnerSaid(IPluginHost host, string start)
        {
            // Owner comments are recognised by Premium 3 and a message that starts with the given
            // text.
            return host.Chats.Any(c => c.Premium == 3 && c.Message.StartsWith(start));
        }

        [Fact]
        public void SeeThroughWindowFromThePluginMenuShowsPostedComments()
        {
            AsOwner((frm, n) =>
            {
                var menu = Field<ContextMenuStrip>(frm, "PluginToolStripMenuItem");
                // The opening handler is called directly, with a new cancel argument, to fill the
                // menu as opening it would.
                frm.GetType().GetMethod("PluginToolStripMenuItem_Opening", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(frm, new object[] { menu, new System.ComponentModel.CancelEventArgs() });
                var names = menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToList();
                Assert.Contains(names, t => t.StartsWith("簡易リクエスタ"));
                Assert.Contains(names, t => t.StartsWith("簡易自動応答プラグイン"));
                var item = menu.Items.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("透ける別ウインドウ"));
                item.PerformClick();
                // The window that was opened is found among the open forms by the name "log" and
                // by being visible.
                var window = Application.OpenForms.Cast<Form>().Single(f => f.Name == "log" && f.Visible);
                Viewer("lv" + n, "7").PostComment("透ける一行", "");
                var list = Field<ListBox>(window, "ListBox1");
                Assert.True(PumpUntil(() => list.Items.Cast<dynamic>().Any(m => (string)m.DisplayName == "透ける一行")), "shown in the window");
            });
        }

        [Fact]
        public void RequesterListsARequestedVideoAndCongratulatesTheFirstComment()
        {
            AsOwner((frm, n) =>
            {
                dynamic requester = Plugin(frm, "RequesterPlugin");
                requester.Run();
                dynamic window = Field<Form>(requester, "frm");
                // The option is checked before the window is closed, and the owner comment for the
                // first comment is expected below.
                window.Use1GetNotify.Checked = true;
                window.Close();
                // Posting one byte registers video sm{n} with the title request{n} on the stub, so
                // the requester can look up its title.
                new WebClient().UploadData(Base + "/stub/video/sm" + n + "?title=request" + n, new byte[1]);
                Viewer("lv" + n, "8").PostComment("sm" + n + " おねがいします", "");
                ListView list = window.requestList;
                // The fourth column of a request row must show the title registered above.
                Assert.True(PumpUntil(() => list.Items.Cast<ListViewItem>().Any(i => i.SubItems[3].Text == "request" + n)), "request listed with its title");
                Assert.True(PumpUntil(() => OwnerSaid(frm, ">>1 おめでとうございます")), "1Get owner comment");
            });
        }

        [Fact]
        public void AutoResponseRepliesToAMatchingCommentWithAnOwnerComment()
        {
            AsOwner((frm, n) =>
            {
                Viewer("lv" + n, "9").PostComment("hello there", "");
                // The preloaded rule matches "hello there" and replaces $no with the comment's
                // number, 1. The later reply to "bye now" is expected as "see you 3", which leaves
                // 2 to the owner's reply in between.
                Assert.True(PumpUntil(() => OwnerSaid(frm, "welcome 1")), "reply posted");

                // A rule typed into the new row of the rules window, Tab between its cells, as the grid takes keys.
                dynamic plugin = Plugin(frm, "autoresponse");
                plugin.Run();
                Form window = plugin.enq;
                var grid = window.Controls.Find("DataGridView1", true).OfType<DataGridView>().Single();
                // Editing starts in the second cell of the new row. Each Tab moves on one cell, so
                // "bye" goes into that cell and "see you $no" into the next.
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[1];
                foreach (string text in new[] { "bye", "see you $no" })
                {
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = text;
                    // ProcessDialogKey isn't public, so the Tab is delivered by reflection as the
                    // grid would get it from the keyboard.
                    typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { Keys.Tab });
                }
                Viewer("lv" + n, "9").PostComment("bye now", "");
                Assert.True(PumpUntil(() => OwnerSaid(frm, "see you 3")), "typed rule answers");
                window.Close();
                // The settings file is checked after the window has closed, and it must hold the
                // typed rule's receive text.
                Assert.Contains("<rcvText>bye</rcvText>", File.ReadAllText(Path.Combine(frm.ApplicationDataFolder, "autoresponse_setting.xml")));
            }, frm =>
            {
                // The rules file the plug-in reads when the host loads it.
                File.WriteAllText(Path.Combine(frm.ApplicationDataFolder, "autoresponse_setting.xml"),
                    "<Enq><Items><option>0</option><rcvText>hel+o</rcvText><resText>welcome $no</resText><wait>0</wait></Items><enableConv>true</enableConv></Enq>");
            });
        }

        [Fact]
        public void SpeechProgramIsToldWhatTheHostTalks()
        {
            OnUiThread(() =>
            {
                var frm = NewMainWindow("10");
                try
                {
                    var speech = Field<nicoView2.BouyomichanForm>(frm, "bouyomiPlugin");
                    // The speech link's port comes from SPEECH_PORT, or 50001 when the variable
                    // isn't set.
                    speech.config.port = int.Parse(Environment.GetEnvironmentVariable("SPEECH_PORT") ?? "50001");
                    // Six hex digits from a new GUID make the spoken text unique, so an earlier
                    // run's text can't satisfy the check.
                    string text = "読み上げ" + Guid.NewGuid().ToString("N").Substring(0, 6);
                    frm.AddTalk(text);
                    // The stub's speech log is polled until it contains the text the host was told
                    // to speak.
                    Assert.True(PumpUntil(() => new WebClient { Encoding = System.Text.Encoding.UTF8 }
                        .DownloadString(Base + "/stub/speech").Contains(text)), "spoken");
                }
                finally
                {
                    frm.Close();
                }
            });
        }
    }
}
