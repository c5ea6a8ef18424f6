/*
 * Drives the main window through its menus, private fields and private handlers to check the
 * settings dialog, the view and window menus, the tool bar, the tray icon, the clock, the listener
 * list, the about box and the error log. Each test runs inside ProgramTests.OnUiThread, opens
 * Form1 on a new settings folder through Open, and closes the window in finally. Dialogs opened
 * modally block the click that opens them, so WhenShown is armed before that click and acts on the
 * dialog from inside its message loop. The click returns only once the dialog closes, so the
 * asserts after it see the result. Members are reached by name through Get and Call, so renaming a
 * field or handler breaks these tests at run time, not at compile time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;
using nicoView2;
using nicoView2.sub;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings dialog, the view and window menus, the tool bar, the tray icon, the clock, the listener list,
    /// the about box and the error log, each from the main window made as Program.Main makes it.
    /// </summary>
    public class SettingsDialogTests
    {
        /// <summary>
        /// Public and non-public instance members only, so Get and Call can't reach static members.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Each call gives a new temporary folder whose account "u" is user id 51.
        /// </summary>
        private static string NewFolder()
        {
            return ProgramTests.NewSettingsFolder("51");
        }

        /// <summary>Starts the main window on the settings folder dir.</summary>
        private static Form1 Open(string dir)
        {
            // MainWindowIn sets Program's static config fields, so the last window opened decides
            // the folder that is used.
            var frm = ProgramTests.MainWindowIn(dir);
            frm.Show();
            // One DoEvents lets the Load and first-layout messages run before a test touches the
            // controls.
            Application.DoEvents();
            return frm;
        }

        /// <summary>
        /// The lookup runs on the runtime type. A private field declared only on a base class isn't
        /// found, so GetField returns null and GetValue throws NullReferenceException. The cast
        /// throws if the field doesn't fit T.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Invoke wraps an exception from the handler in TargetInvocationException. GetMethod
            // throws if the name is overloaded.
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        private static void Click(object o, string item)
        {
            // PerformClick runs the click handlers synchronously, so if a handler opens a modal
            // dialog, Click returns only after that dialog closes.
            Get<ToolStripItem>(o, item).PerformClick();
        }

        /// <summary>Once a window that matches shows (a dialog the code opens modally), runs act on it.</summary>
        private static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // This is the WinForms Timer. It ticks from the thread's message loop, including the
            // nested loop of a modal dialog, so it can find the dialog while the click that opened
            // it is still blocked.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The match must be visible, so a form that exists but hasn't been shown yet is
                // passed over until a later tick.
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(c => c.Visible && match(c));
                if (f == null) return;
                // Disposing stops the timer, so act runs at most once per WhenShown.
                timer.Dispose();
                // BeginInvoke defers act until the tick returns. A message box that act opens, and
                // a WhenShown nested inside act, then run from the dialog's loop rather than
                // inside this handler.
                f.BeginInvoke((MethodInvoker)(() => act(f)));
            };
            timer.Start();
        }

        /// <summary>The settings dialog, once the menu has filled its lists (its last step is the caster info).</summary>
        private static bool Filled(Form f)
        {
            // Matching on type alone could run act before the lists are filled. For example,
            // setting NoticeMessages_index.SelectedIndex = 0 on an empty combo box throws
            // ArgumentOutOfRangeException.
            return f is SettingColor && Get<ListBox>(f, "castInfoList").Items.Count > 0;
        }

        /// <summary>Clicks a button of the dialog as a user does, on its own tab page.</summary>
        private static void Press(Form d, string name)
        {
            var button = Get<Button>(d, name);
            // Walks from the button up through every parent and selects each enclosing tab page,
            // outer ones included. Nested tab controls then all show the button's page.
            for (Control c = button; c != null; c = c.Parent)
            {
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            }
            // Button.PerformClick does nothing unless the button can be selected, so a button on a
            // hidden tab page would be skipped silently.
            button.PerformClick();
        }

        private static bool IsMessageBox(Form f)
        {
            // Matched by class name because the message box's form class can't be referred to from
            // here.
            return f.GetType().Name == "MessageBoxForm";
        }

        private static string StatusText(Form1 frm)
        {
            // The main window reports results here, such as a name registration or a comment-count
            // milestone.
            return Get<ToolStripStatusLabel>(frm, "toolStripStatusLabel1").Text;
        }

        /// <summary>A broadcast of the stand-in, connected as the program connects to one.</summary>
        private static broadcast Connect(Form1 frm)
        {
            // A random id gives each test its own broadcast. The wait below accepts only this id,
            // not a cast left from earlier.
            string lv = "lv" + new Random().Next(100000, 999999);
            frm.ConnectLivestream(lv, "u");
            // PumpUntil runs DoEvents, so connection callbacks posted to this thread run. It gives
            // up after its default 15 seconds.
            Assert.True(ProgramTests.PumpUntil(() => frm.CurrentCast != null && frm.CurrentCast.liveid == lv), "connected");
            return frm.CurrentCast;
        }

        /// <summary>A comment as it comes from the comment server, handed to the window as the connection hands it.</summary>
        private static void Receive(Form1 frm, broadcast cast, int premium, string user, string text)
        {
            // The comment is numbered one past cast.lastno and carries the broadcast's thread. It
            // goes straight to the private ReceiveComment, so the test chooses the sender and text
            // exactly without the network.
            var c = new chat(false, premium, DateTime.Now, "", text, cast.lastno + 1, cast.ms_thread, user, 0) { cast = cast };
            Call(frm, "ReceiveComment", c);
        }

        [Fact]
        public void SettingsDialogOkWritesItsFilesAndCancelPutsBackWhatItChanged()
        {
            // The first pass opens the dialog, applies two edits with its apply buttons, then
            // cancels, and expects the live objects to be put back. The second pass expects OK to
            // keep a change and to write the side files.
            ProgramTests.OnUiThread(() =>
            {
                string dir = NewFolder();
                var frm = Open(dir);
                var setting = Get<AppSetting>(frm, "Setting");
                try
                {
                    // Broadcaster mode is turned on, likely so the notice and tool controls the
                    // dialog edits are in use.
                    setting.BroadCasterMode = true;
                    setting.NoticeMessages[0].message = "前";
                    string written = null;
                    var tools = Get<Ext_tools>(frm, "_ext_tools");
                    tools.items = new[] { new ext_tool_item { no = 1, title = "前", enabled = true } };
                    WhenShown(Filled, d =>
                    {
                        // Checking optList changes style_list. The assert after the dialog closes
                        // expects Cancel to undo it.
                        Get<RadioButton>(d, "optList").Checked = true;
                        Get<CheckBox>(d, "NoticeMessages_use").Checked = true;
                        Get<ComboBox>(d, "NoticeMessages_index").SelectedIndex = 0;
                        Get<Control>(d, "NoticeMessages_message").Text = "後";
                        Press(d, "button7");
                        // The value is read right after button7, so the assert can show that the
                        // apply button had already written the live NoticeMessages before Cancel.
                        written = setting.NoticeMessages[0].message;
                        Get<ComboBox>(d, "ext_no").SelectedIndex = 0;
                        Get<Control>(d, "ext_title").Text = "後";
                        Press(d, "button9");
                        // Joining both applied values lets one assert check both of them: "後" +
                        // "後" gives "後後".
                        written += tools.items[0].title;
                        Press(d, "button_cancel");
                    });
                    // This blocks until the handler above presses Cancel, so the asserts below see
                    // the state after Cancel.
                    Click(frm, "表示設定ToolStripMenuItem");
                    Assert.Equal("後後", written);
                    Assert.False(setting.style_list);
                    Assert.Equal("前", tools.items[0].title);
                    Assert.Equal("前", setting.NoticeMessages[0].message);

                    WhenShown(Filled, d =>
                    {
                        Get<Control>(d, "assistName").Text = "助手";
                        Press(d, "button_ok");
                    });
                    Click(frm, "表示設定ToolStripMenuItem");
                    Assert.Equal("助手", setting.assistName);
                    // These four files must exist in the folder right after OK. config.xml is
                    // checked only after the window closes.
                    foreach (var file in new[] { "casterInfo.xml", "message.xml", "shortcut.xml", "tools.xml" })
                    {
                        Assert.True(File.Exists(Path.Combine(dir, file)), file);
                    }
                }
                finally
                {
                    frm.Close();
                }
                // assistName is read as a direct child of the root element of config.xml.
                Assert.Equal("助手", XElement.Load(Path.Combine(dir, "config.xml")).Element("assistName").Value);
            });
        }

        [Fact]
        public void StyleFileIsWrittenAndReadBackFromTheDialog()
        {
            // The dialog writes the style file twice and then reloads it. Each btnWrite shows a
            // message box, so the next WhenShown is armed before the Press that would block on it.
            ProgramTests.OnUiThread(() =>
            {
                string dir = NewFolder();
                var frm = Open(dir);
                try
                {
                    Get<AppSetting>(frm, "Setting").BroadCasterMode = true;
                    var styles = Get<StyleSetting>(frm, "styles");
                    // Navy goes into the first file and Red into the second, so ending with Red
                    // shows that the reload took the newer file.
                    styles.Color_form_back = "Navy";
                    WhenShown(Filled, d =>
                    {
                        WhenShown(IsMessageBox, m =>
                        {
                            styles.Color_form_back = "Red";
                            WhenShown(IsMessageBox, m2 =>
                            {
                                m2.Close();
                                Press(d, "btlLoad");
                                Press(d, "button_cancel");
                            });
                            // The first message box is closed before the second write, whose own
                            // box the WhenShown armed just above handles.
                            m.Close();
                            Press(d, "btnWrite");
                        });
                        Press(d, "btnWrite");
                    });
                    Click(frm, "表示設定ToolStripMenuItem");
                    // the second write keeps the first file under a dated name; 再読込 reads the newest
                    Assert.Single(Directory.GetFiles(dir, "style2*.xml"));
                    // The field is read again rather than through the earlier reference, since the
                    // reload may replace it.
                    Assert.Equal("Red", Get<StyleSetting>(frm, "styles").Color_form_back);
                    // The window's own color must change too, not just the StyleSetting object,
                    // and it must stay Red after Cancel.
                    Assert.Equal(Color.Red, frm.BackColor);
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        [Fact]
        public void ViewTogglesWindowPlacesAndShortcutsSurviveARestart()
        {
            // The six view toggles are each clicked once. The window is then placed and sized, a
            // shortcut is saved and the clock is moved, all before Close. Reopening on the same
            // folder must restore all of them.
            ProgramTests.OnUiThread(() =>
            {
                string dir = NewFolder();
                var frm = Open(dir);
                foreach (var item in new[] { "常に手前に表示toolStripMenuItem", "HTMLタグは表示しないtoolStripMenuItem", "サムネイルTToolStripMenuItem", "複数行コメントをすべて表示toolStripMenuItem", "コメントは表示しないAToolStripMenuItem", "最小化時にタスクバーに表示しないToolStripMenuItem" })
                {
                    Click(frm, item);
                }
                Assert.True(frm.TopMost);
                // 名前を取得 isn't among the clicked items. It is checked only for the state the other
                // clicks leave it in, which the restart must keep (NameAutoGet false).
                Assert.False(Get<ToolStripMenuItem>(frm, "名前を取得NToolStripMenuItem").Checked);
                frm.Location = new Point(120, 90);
                frm.Size = new Size(700, 500);
                var list = new ListView();
                // The row is laid out in the column order SaveShortcut reads, and Tag binds it to
                // the menu item. After the restart that item must have Control+L.
                list.Items.Add(new ListViewItem(new[] { "ファイル(&F)", "ログ表示(&O)", "✔", "", "", "L", "", "true" }) { Tag = Get<ToolStripMenuItem>(frm, "ログ表示ToolStripMenuItem") });
                // It is written to shortcut.xml in the settings folder, which the reopened window
                // reads on start.
                frm.SaveShortcut(Path.Combine(dir, "shortcut.xml"), list);
                // Opening the clock creates the clock field before it is moved.
                Click(frm, "時計TToolStripMenuItem");
                Get<FormClock>(frm, "clock").Location = new Point(30, 400);
                frm.Close();

                frm = Open(dir);
                try
                {
                    var setting = Get<AppSetting>(frm, "Setting");
                    Assert.True(setting.dispTop && setting.chat_hidehtml && setting.ThumbAutoGet && !setting.NameAutoGet && setting.wrapLine && setting.hideTaskBar);
                    Assert.Equal(ChatDispLevel.NoDisp, setting.dispLevel);
                    Assert.True(frm.TopMost);
                    Assert.True(Get<ToolStripMenuItem>(frm, "サムネイルTToolStripMenuItem").Checked);
                    Assert.True(Get<ToolStripMenuItem>(frm, "コメントは表示しないAToolStripMenuItem").Checked);
                    Assert.Equal(new Point(120, 90), frm.Location);
                    Assert.Equal(new Size(700, 500), frm.Size);
                    Assert.Equal(Keys.Control | Keys.L, Get<ToolStripMenuItem>(frm, "ログ表示ToolStripMenuItem").ShortcutKeys);
                    // The clock must be opened again so its restored position can be checked.
                    Click(frm, "時計TToolStripMenuItem");
                    Assert.Equal(new Point(30, 400), Get<FormClock>(frm, "clock").Location);
                    // turned off, the window keeps its taskbar button
                    Click(frm, "最小化時にタスクバーに表示しないToolStripMenuItem");
                    Assert.True(frm.ShowInTaskbar);
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        [Fact]
        public void ToolBarFloatsAndDocksTrayShowsAndHidesWindowMenuSetsItsItems()
        {
            ProgramTests.OnUiThread(() =>
            {
                var frm = Open(NewFolder());
                try
                {
                    var bar = Get<ToolStrip>(frm, "toolStrip1");
                    // The first click floats the bar into a NoSizeForm, and the second click docks
                    // it back onto the main window.
                    Click(frm, "toolStripLabel1");
                    Assert.IsType<NoSizeForm>(bar.FindForm());
                    Click(frm, "toolStripLabel1");
                    Assert.Same(frm, bar.FindForm());

                    // The tray icon's private handler is called directly with a left click. It
                    // hides the window, and the tray menu item shows it again.
                    Call(frm, "notifyIcon1_MouseClick", frm, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Assert.False(frm.Visible);
                    Click(frm, "ウインドウを非表示ToolStripMenuItem");
                    Assert.True(frm.Visible);

                    // Alt+Space, the window menu's key
                    IMessageFilter windowMenu = Get<RuleWindowMenu>(frm, "windowMenuRuler");
                    // The message is addressed to the main window's handle with Keys.Space as its
                    // wParam. A true return from the filter means it took the key and opened its
                    // own menu.
                    var m = Message.Create(frm.Handle, 0x104, (IntPtr)(int)Keys.Space, IntPtr.Zero);
                    Assert.True(windowMenu.PreFilterMessage(ref m));
                    // The menu item is found by its text, and clicking it must set
                    // permWindowTitle.
                    Get<ContextMenuStrip>(windowMenu, "_menu").Items.Cast<ToolStripItem>().Single(c => c.Text == "タイトル固定").PerformClick();
                    Assert.True(Get<AppSetting>(frm, "Setting").permWindowTitle);
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        [Fact]
        public void ClockShowsTheBroadcastsTimeAndItsPoll()
        {
            ProgramTests.OnUiThread(() =>
            {
                var frm = Open(NewFolder());
                try
                {
                    var cast = Connect(frm);
                    Click(frm, "時計TToolStripMenuItem");
                    var clock = Get<FormClock>(frm, "clock");
                    var label = Get<Label>(clock, "label1");
                    // The label must show two two-digit pairs such as "00:05", and the title must
                    // start with 経過時間. Both are put in the failure message.
                    Assert.True(ProgramTests.PumpUntil(() => Regex.IsMatch(label.Text, @"^\d\d:\d\d$") && clock.Text.StartsWith("経過時間：")), clock.Text + " " + label.Text);

                    // The sender is the broadcast's own user id. The text is a question followed
                    // by two choices, so the list fills with "1 赤" and "2 青".
                    Receive(frm, cast, 3, cast.user_id.ToString(), "/vote start 好きな色 赤 青");
                    var list = Get<ListBox>(clock, "enqlist");
                    Assert.True(ProgramTests.PumpUntil(() => list.Items.Count == 2 && Get<Panel>(clock, "enqpanel").Visible), "poll shown");
                    Assert.Equal("2 青", list.Items[1]);
                    // The list must be at least two font heights tall, so both choices are in
                    // sight.
                    Assert.True(list.ClientSize.Height >= 2 * list.Font.Height, "both choices in sight");
                    list.SelectedIndex = 1;
                    // The double-click handler is called directly on the second row. The answer
                    // then comes back as a comment naming choice 2, "青".
                    Call(clock, "enqlist_DoubleClick", list, EventArgs.Empty);
                    Assert.True(ProgramTests.PumpUntil(() => frm.Chats.Any(c => c.Message == "アンケートの2番目の「青」を回答しました")), "answered");

                    Receive(frm, cast, 3, cast.user_id.ToString(), "/vote stop");
                    Assert.True(ProgramTests.PumpUntil(() => !Get<Panel>(clock, "enqpanel").Visible), "poll closed");

                    // a poll of many choices in a low clock still shows
                    clock.ClientSize = new Size(clock.ClientSize.Width, 10);
                    Receive(frm, cast, 3, cast.user_id.ToString(), "/vote start 数 1 2 3 4 5 6 7 8 9");
                    Assert.True(ProgramTests.PumpUntil(() => list.Items.Count == 9 && Get<Panel>(clock, "enqpanel").Visible), "poll shown in a low clock");
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        [Fact]
        public void ListenerListShowsCommentersTheirFirstCommentTheirHandlesAndEditsThem()
        {
            ProgramTests.OnUiThread(() =>
            {
                var frm = Open(NewFolder());
                try
                {
                    var setting = Get<AppSetting>(frm, "Setting");
                    // The rule takes the text after @ or ＠ as the handle. For "はじめまして＠たろう", group
                    // 1 is "たろう".
                    setting.nameRegist = true;
                    setting.nameRegistRule = "[@＠](.+)";
                    var cast = Connect(frm);
                    Click(frm, "リスナーリストLToolStripMenuItem");
                    var grid = Get<userListfrm>(frm, "ulistfrm").userGrid1.Controls.OfType<DataGridView>().Single();
                    // commentCount is set before each comment, so the status line reflects that
                    // count. A count of 1 gives the ending "さん1回目の1Get".
                    cast.commentCount = 1;
                    Receive(frm, cast, 0, "62", "こんばんは");
                    Assert.EndsWith("さん1回目の1Get", StatusText(frm));
                    cast.commentCount = 2;
                    Receive(frm, cast, 0, "61", "はじめまして＠たろう");
                    Assert.Equal("61さんのコテハンを「たろう」に登録しました", StatusText(frm));
                    Assert.True(ProgramTests.PumpUntil(() => grid.Rows.Count == 2));
                    // Row 0 is user 62, whose cell 5 keeps the first comment. Row 1 is user 61,
                    // whose cell 1 shows the registered handle.
                    Assert.Equal("こんばんは", grid.Rows[0].Cells[5].Value);
                    Assert.Equal("たろう", grid.Rows[1].Cells[1].Value);

                    // edit user
                    WhenShown(f => f.Text == "ユーザー情報の編集", d =>
                    {
                        d.Controls.OfType<TextBox>().Single().Text = "はなこ";
                        d.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    });
                    var chat = frm.Chats.Single(c => c.UserId == "62");
                    // EditUserDialog returns after OK, so the grid and status line are already
                    // updated when the asserts run.
                    Get<userListfrm>(frm, "ulistfrm").userGrid1.EditUserDialog(Get<ChatGridView>(frm, "chatGridView1"), chat.userinfo, "");
                    Assert.Equal("はなこ", grid.Rows[0].Cells[1].Value);
                    Assert.Equal("62さんのコテハンを「はなこ」にしました", StatusText(frm));
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        [Fact]
        public void AboutBoxShowsTheAuthServersStatistics()
        {
            ProgramTests.OnUiThread(() =>
            {
                var frm = Open(NewFolder());
                try
                {
                    string text = null;
                    WhenShown(f => f.GetType().Name == "AboutBox", d =>
                    {
                        text = Get<Control>(d, "textBoxDescription").Text;
                        d.Close();
                    });
                    Click(frm, "バージョン情報AToolStripMenuItem");
                    Assert.Contains("Server Statictics", text);
                    // The description must list entry #1 with some access count and err=0.
                    Assert.Matches(@"#1 access=\d+ err=0 A", text);
                }
                finally
                {
                    frm.Close();
                }
            });
        }

        [Fact]
        public void UnhandledErrorIsShownAndWrittenToTheErrorLog()
        {
            ProgramTests.OnUiThread(() =>
            {
                var frm = Open(NewFolder());
                // error_report holds the log file's path, read back after the error.
                string log = typeof(Form1).Assembly.GetType("nicoView2.Program").GetField("error_report").GetValue(null).ToString();
                string shown = null;
                try
                {
                    string mark = "error " + Guid.NewGuid().ToString("N");
                    WhenShown(IsMessageBox, m =>
                    {
                        shown = string.Join(" ", m.Controls.Cast<Control>().Select(c => c.Text)) + m.Text;
                        m.Close();
                    });
                    // Mono keeps one list of handlers for every thread: the windows of earlier tests are gone.
                    var handlers = typeof(Application).GetField("ThreadException", BindingFlags.Static | BindingFlags.NonPublic);
                    // Only handlers whose target is this window stay. If it registered none,
                    // Combine of an empty array gives null and no handler is left.
                    handlers.SetValue(null, Delegate.Combine(((Delegate)handlers.GetValue(null)).GetInvocationList().Where(d => d.Target == frm).ToArray()));
                    // an error in a handler of a window message
                    PaintEventHandler fault = null;
                    // The handler removes itself before throwing, so the error is raised once
                    // rather than on every repaint. Invalidate queues the paint that PumpUntil's
                    // DoEvents then runs.
                    fault = (s, e) => { frm.Paint -= fault; throw new InvalidOperationException(mark); };
                    frm.Paint += fault;
                    frm.Invalidate();
                    Assert.True(ProgramTests.PumpUntil(() => shown != null), "error shown");
                    Assert.Contains("エラーが発生しました", shown);
                    // The unique mark shows that the log line comes from this error and not from
                    // an earlier run.
                    Assert.Contains(mark, File.ReadAllText(log));
                }
                finally
                {
                    frm.Close();
                }
            });
        }
    }
}
