using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;
using nicoView2.data;
using nicoView2.sub;
using valrodexPlugin2;
using UserInfo = GartaRex.UserInfo;

namespace nicoView2
{
    /// <summary>
    /// The state of the main window and the parts of it that the other files of Form1 call: set-up,
    /// settings, menus, the comment path (receive, user bookkeeping, NG, saving), the handlers of the
    /// sub-windows and the connection manager, plug-in loading, and start and close.
    /// </summary>
    public partial class Form1
    {
        #region fields

        internal AppSetting Setting;
        private StyleSetting styles;
        private clsConnectionManager connectionTable;
        private Logviewer2 Logviewfrm2;
        private datamanage datafrm;
        private FindForm _findForm;
        private userListfrm ulistfrm;
        private FormClock clock;
        private Form CommentWindow;
        private cls.TitleBarOverrideForm BarCommentWindow;
        private cls.TitleBarOverrideForm myForm;
        private NoSizeForm toolStripFrm;
        private RuleWindowMenu windowMenuRuler;
        private UserDAO userDAO;
        private wakutoriCls wakumng;
        private nicoviewLink.RemoteObject m_remote;
        private IpcServerChannel IPCChannel;
        private ObjRef IPCobj;
        private XElement _castinfo;
        private CommentCheck commmentChecker;
        private AccountManage accountManage;
        private MessageSetting MsgSetting;
        private nicolovelistener nicolovelistenerplugin;
        private BouyomichanForm bouyomiPlugin;
        private Ext_tools _ext_tools;
        private nicoView2.OpenBrowser openBrowser;
        private Point saveLocation;
        private List<IPlugin> plugins;
        private AccountManage.CookieSourceInfo browserCookie;
        private DateTime _reconnect;
        private DateTime _Nextnotify;
        private DateTime _chikuwacheck;
        private DateTime _startDatetime;
        private DateTime _connectLiveSaver;
        private UInt64 _Second;
        private int NoticeIndex;
        private int _defaultToolCount;
        private int _defaultToolStripCount;
        /// <summary>Plug-ins are loaded (the plug-in menu may open).</summary>
        private bool _pluginsLoaded;
        /// <summary>The window is laid out and shown (splitter moves are the user's).</summary>
        private bool _initializeFinished;
        private ArrayList BroadCasterItems;
        private System.Threading.Timer _mainControlTimer;
        private string Resources_arrow_in;
        private string Resources_arrow_out;
        private bool AutoNextCast;

        /// <summary>The icon of the progress windows.</summary>
        private Icon ICON_banner { get { return Icon; } }

        public event TagAddEventHandler TagAdd;

        /// <summary>The users met in this session, by community and user id.</summary>
        private readonly Dictionary<string, UserInfo> _users = new Dictionary<string, UserInfo>();

        #endregion

        #region set-up

        /// <summary>
        /// The settings environment (mode) to start with: /selectmode N, or mode 1. The settings
        /// of mode N live in NicoView3_N. Both fields for the mode take it.
        /// </summary>
        private int LoadEnvList()
        {
            int env = Program.select_mode > 0 ? Program.select_mode : 1;
            selectEnv = env;
            return env;
        }

        /// <summary>Copies the settings and data folder of the previous version into the new one.</summary>
        private void copyConfig(string from, string to)
        {
            CopyFolder(from, to);
        }

        /// <summary>Copies the conf folder of mode 1 into the conf folder of mode env.</summary>
        private void copyEnvFiles(int env)
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "co278640");
            CopyFolder(Path.Combine(root, Program._AppName, "conf"), Program.ConfigPath);
        }

        private static void CopyFolder(string from, string to)
        {
            if (!Directory.Exists(from)) return;
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
            foreach (var dir in Directory.GetDirectories(from))
            {
                CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        /// <summary>The texts of the system lines and notices (message.xml), or the defaults.</summary>
        private void LoadMessage()
        {
            MsgSetting = new MessageSetting();
            string file = Path.Combine(Setting.ConfigPath, "message.xml");
            if (File.Exists(file))
            {
                try
                {
                    MsgSetting.LoadXElement(XElement.Load(file));
                }
                catch (Exception ex)
                {
                    Utility.printDebug("message.xml {0}", ex.Message);
                }
            }
        }

        /// <summary>Applies the settings to the grid and the menus; run at start and after the settings dialog.</summary>
        private void ComponentInit()
        {
            chatGridView1.host = this;
            chatGridView1.Setting1 = Setting;
            chatGridView1.userDAO = userDAO;
            chatGridView1.messageSetting = MsgSetting;
            chatGridView1.styleSetting = styles;
            // The automatic user colours are made from these (the settings dialog's sliders change them at once).
            Utility.autocolor_HueInc_const = Setting.autocolor_HueInc_const;
            Utility.autocolor_HueInc_r = Setting.autocolor_HueInc_r;
            Utility.autocolor_Chroma_const = Setting.autocolor_Chroma_const;
            Utility.autocolor_Chroma_r = Setting.autocolor_Chroma_r;
            Utility.autocolor_Brightness_const = Setting.autocolor_Brightness_const;
            Utility.autocolor_Brightness_r = Setting.autocolor_Brightness_r;

            HTMLタグは表示しないtoolStripMenuItem.Checked = Setting.chat_hidehtml;
            名前を取得NToolStripMenuItem.Checked = Setting.NameAutoGet;
            サムネイルTToolStripMenuItem.Checked = Setting.ThumbAutoGet;
            プロフィールから取得しないToolStripMenuItem.Checked = !Setting.NameAutoGet && !Setting.ThumbAutoGet;
            プロフィールから取得しないToolStripMenuItem.Enabled = !プロフィールから取得しないToolStripMenuItem.Checked;
            複数行コメントをすべて表示toolStripMenuItem.Checked = Setting.wrapLine;
            コメントCToolStripMenuItem.Checked = !Setting.NoLogSave;
            ユーザ情報ToolStripMenuItem.Checked = !Setting.NoUserInfoSave;
            エラーレポート送信しないで自動的に再起動するToolStripMenuItem.Checked = Setting.NoUse_errorRepo;
            コメントは表示しないAToolStripMenuItem.Checked = Setting.dispLevel == ChatDispLevel.NoDisp;
            最小化時にタスクバーに表示しないToolStripMenuItem.Checked = Setting.hideTaskBar;
            // The broadcaster's items are shown only in broadcaster mode.
            foreach (ToolStripItem item in BroadCasterItems)
            {
                item.Visible = Setting.BroadCasterMode;
            }
            if (Setting.comment_font != null)
            {
                chatwindow1.comment_font = Setting.comment_font;
            }
            TopMost = Setting.dispTop;

            // The account box lists the accounts of account.conf; the default one is chosen.
            var selected = (string)アカウントselect.SelectedItem;
            アカウントselect.Items.Clear();
            アカウントselect.Items.AddRange(accountManage.accountList.users.Select(u => (object)u.name).ToArray());
            if (アカウントselect.Items.Count > 0)
            {
                アカウントselect.SelectedItem = selected ?? accountManage.accountList.default_user;
                if (アカウントselect.SelectedIndex < 0) アカウントselect.SelectedIndex = 0;
            }
        }

        private void menuDockset(DockStyle dock)
        {
            menuStrip1.Dock = dock;
            Setting.menustrip_dock = dock;
            // The menu stays at the outer edge, outside the tool bar container.
            if (dock == DockStyle.Top) menuStrip1.SendToBack();
            else menuStrip1.BringToFront();
        }

        /// <summary>Applies the style colours to the window, its menus, tool bar and status bar.</summary>
        private void setColor()
        {
            if (styles == null || !styles.enable) return;
            BackColor = Utility.TryColor(styles.Color_form_back);
            ForeColor = Utility.TryColor(styles.Color_form_fore);
            menuStrip1.BackColor = Utility.TryColor(styles.Color_menu_back);
            menuStrip1.ForeColor = Utility.TryColor(styles.Color_menu_fore);
            toolStrip1.BackColor = Utility.TryColor(styles.Color_toolmenu_back);
            toolStrip1.ForeColor = Utility.TryColor(styles.Color_toolmenu_fore);
            toolStripContainer1.TopToolStripPanel.BackColor = Utility.TryColor(styles.Color_toolmenuContTop_back);
            toolStripContainer1.BottomToolStripPanel.BackColor = Utility.TryColor(styles.Color_toolmenuContBot_back);
            toolStripContainer1.ContentPanel.BackColor = Utility.TryColor(styles.Color_toolmenuContPanel_back);
            var status = toolStripStatusLabel1.Owner;
            if (status != null)
            {
                status.BackColor = Utility.TryColor(styles.Color_statusStrip_back);
                status.ForeColor = Utility.TryColor(styles.Color_statusStrip_fore);
            }
        }

        /// <summary>Puts the window back where it opened, at its set size, when the saved place is unusable.</summary>
        private void resetWindowLocation()
        {
            WindowState = FormWindowState.Normal;
            Location = saveLocation;
            Size = new Size(800, 600);
            Setting.frmLocation = Location;
            Setting.frmSize = Size;
        }

        /// <summary>The window title: the program, and the broadcast unless the title is fixed (タイトル固定).</summary>
        private void setTitle(string text)
        {
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new setTitle_delegate(setTitle), text);
                }
                catch
                {
                }
                return;
            }
            string app = string.Format("{0} {1}", ApplicationName, ApplicationVersion);
            Text = Setting.permWindowTitle || string.IsNullOrEmpty(text) ? app : text + " - " + app;
        }

        /// <summary>Shows or hides the menu and status areas (メニュー/ステータス領域表示).</summary>
        private void winArea_expand()
        {
            bool show = !Setting.window_Areamax;
            menuStrip1.Visible = show;
            if (toolStripStatusLabel1.Owner != null)
            {
                toolStripStatusLabel1.Owner.Visible = show;
            }
            windowMenuRuler.ModifyCheck(7, show);
            chatGridView1.Refresh();
        }

        /// <summary>Rebuilds the external tools in the tool menu, the tool bar and the comment menu.</summary>
        private void remakeMenu()
        {
            while (ツールTToolStripMenuItem.DropDownItems.Count > _defaultToolCount)
            {
                ツールTToolStripMenuItem.DropDownItems.RemoveAt(ツールTToolStripMenuItem.DropDownItems.Count - 1);
            }
            while (toolStrip1.Items.Count > _defaultToolStripCount)
            {
                toolStrip1.Items.RemoveAt(toolStrip1.Items.Count - 1);
            }
            foreach (var old in ChatRightClickMenu.Items.Cast<ToolStripItem>().Where(c => c.Tag is ext_tool_item).ToArray())
            {
                ChatRightClickMenu.Items.Remove(old);
            }
            foreach (var item in _ext_tools.items.Where(c => c.enabled))
            {
                var tool = item;
                Image icon = tool.GetIcon();
                if (tool.disp_menu)
                {
                    var m = new ToolStripMenuItem(tool.title, icon, (s, e) => _ext_tools.Run(tool, CurrentCast, null)) { Tag = tool, ToolTipText = tool.description };
                    ツールTToolStripMenuItem.DropDownItems.Add(m);
                }
                if (tool.disp_icon)
                {
                    var b = new ToolStripButton(tool.title, icon, (s, e) => _ext_tools.Run(tool, CurrentCast, null)) { Tag = tool, ToolTipText = tool.description };
                    b.DisplayStyle = icon == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
                    toolStrip1.Items.Add(b);
                }
                if (tool.disp_chatmenu)
                {
                    var m = new ToolStripMenuItem(tool.title, icon) { Tag = tool, ToolTipText = tool.description };
                    m.Click += (s, e) =>
                    {
                        var c = GetSelectedChat(s);
                        _ext_tools.Run(tool, c != null && c.cast != null ? c.cast : CurrentCast, c);
                    };
                    ChatRightClickMenu.Items.Add(m);
                }
            }
        }

        /// <summary>
        /// The $ fields of a tool's parameter: those of the owner notices for the broadcast, and
        /// $liveid, $userid, $no and $msg of the comment it runs for.
        /// </summary>
        internal string ToolText(string template, broadcast cast, chat c)
        {
            var sb = new StringBuilder(cast == null ? template : NotifyMessageTemplate(cast, template));
            sb.Replace("$liveid", cast == null ? "" : cast.liveid);
            sb.Replace("$userid", c == null ? "" : c.UserId);
            sb.Replace("$no", c == null ? "" : c.No.ToString());
            sb.Replace("$msg", c == null ? "" : c.Message);
            return sb.ToString();
        }

        /// <summary>NG共有 levels: なし, 弱, 中, 強, 最強; a comment scored at or below the level's limit is filtered.</summary>
        private ToolStripMenuItem[] NgShareItems
        {
            get { return new ToolStripMenuItem[] { なしToolStripMenuItem, 弱ToolStripMenuItem, 中ToolStripMenuItem, 強ToolStripMenuItem, 最強ToolStripMenuItem }; }
        }

        private static int NgShareLimit(int level)
        {
            switch (level)
            {
                case 1: return Const.NGlevel4;
                case 2: return Const.NGlevel3;
                case 3: return Const.NGlevel2;
                case 4: return Const.NGlevel1;
                default: return int.MinValue;
            }
        }

        private void setNG共有メニュー()
        {
            var items = NgShareItems;
            for (int i = 0; i < items.Length; i++)
            {
                items[i].Checked = i == Setting.NGShareLevel;
            }
        }

        private void NG共有ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int level = Array.IndexOf(NgShareItems, sender);
            if (level < 0) return;
            Setting.NGShareLevel = level;
            setNG共有メニュー();
        }

        /// <summary>Fits the URL box to the rest of the tool bar in the window that holds it.</summary>
        private void UrlComboboxAdjuster(Form frm)
        {
            int others = toolStrip1.Items.Cast<ToolStripItem>().Where(c => c != Url_ComboBox && c.Visible).Sum(c => c.Width + c.Margin.Horizontal);
            int width = frm.ClientSize.Width - others - toolStrip1.Padding.Horizontal - toolStrip1.GripRectangle.Width - 10;
            Url_ComboBox.Width = Math.Max(100, width);
        }

        /// <summary>
        /// The login setup: the accounts (name, user id, session) the program connects with, and the
        /// default one. They are kept in account.conf and listed in the tool bar's account box.
        /// </summary>
        private void DispLoginSetup()
        {
            using (var frm = new Form { Text = "ログイン設定", Size = new Size(560, 300), StartPosition = FormStartPosition.CenterParent, Icon = Icon })
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                grid.Columns.Add("name", "名前");
                grid.Columns.Add("userid", "ユーザーID");
                grid.Columns.Add("session", "セッション(user_session)");
                foreach (var u in accountManage.accountList.users)
                {
                    grid.Rows[grid.Rows.Add(u.name, u.userid, u.session)].Tag = u;
                }
                var def = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                grid.RowValidated += (s, e) =>
                {
                    def.Items.Clear();
                    def.Items.AddRange(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && r.Cells[0].Value != null).Select(r => (object)r.Cells[0].Value.ToString()).ToArray());
                };
                def.Items.AddRange(accountManage.accountList.users.Select(u => (object)u.name).ToArray());
                def.SelectedItem = accountManage.accountList.default_user;
                frm.Controls.Add(grid);
                frm.Controls.Add(new Label { Text = "既定のアカウント", Dock = DockStyle.Bottom, AutoSize = true });
                frm.Controls.Add(def);
                frm.Controls.Add(ok);
                frm.AcceptButton = ok;
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                grid.EndEdit();
                var users = new List<AccountManage.AccountList_user>();
                foreach (DataGridViewRow r in grid.Rows)
                {
                    if (r.IsNewRow || r.Cells[0].Value == null) continue;
                    var u = r.Tag as AccountManage.AccountList_user ?? new AccountManage.AccountList_user();
                    u.name = r.Cells[0].Value.ToString();
                    u.userid = r.Cells[1].Value == null ? "" : r.Cells[1].Value.ToString();
                    u.session = r.Cells[2].Value == null ? "" : r.Cells[2].Value.ToString();
                    users.Add(u);
                }
                accountManage.accountList.users = users;
                accountManage.accountList.default_user = (string)def.SelectedItem ?? "";
                accountManage.Save();
                ComponentInit();
            }
        }

        #endregion

        #region comments

        private static string UserKey(string userid, string coid)
        {
            return (coid ?? "") + "/" + userid;
        }

        /// <summary>The user of a community: from this session, else from the user store, else new.</summary>
        private UserInfo UserOf(string userid, string coid)
        {
            lock (_users)
            {
                UserInfo u;
                if (_users.TryGetValue(UserKey(userid, coid), out u)) return u;
                u = userDAO.GetUser(userid, coid ?? "");
                if (u == null)
                {
                    u = new UserInfo(userid, coid, null) { backColor = Color.Transparent };
                    if (Setting.autocolor_newlistener && !Utility.Check184(userid))
                    {
                        u.backColor = Utility.GetNextColor();
                    }
                }
                _users[UserKey(userid, coid)] = u;
                return u;
            }
        }

        /// <summary>
        /// Bookkeeping of one comment before it is shown: the broadcast's last number and commenter
        /// count, the user with its counts (and the handle registered by the comment, the listener
        /// list with its first-comment and 1Get notices, the name and icon lookup), the NG rules and
        /// NG share level, and the comment rate. log: a replayed comment of a saved log, which only
        /// counts.
        /// </summary>
        private void ProcessChat(chat c, bool log)
        {
            var cast = c.cast;
            if (cast == null) return;
            if (c.No > cast.lastno) cast.lastno = c.No;

            if (!string.IsNullOrEmpty(c.UserId) && c.No != 0)
            {
                var u = UserOf(c.UserId, cast.Coid);
                if (u.CurLive != cast.liveid)
                {
                    u.CurLive = cast.liveid;
                    u.curCount = 0;
                }
                u.curCount++;
                u.Commentcount++;
                if (u.curCount == 1) cast.commentMember++;
                u.LastMessage = c.Message;
                c.userinfo = u;
                c.commentCount = u.curCount;

                if (!log)
                {
                    RegistHandle(c, u);
                    // The listener list shows the user and tells of a first comment (and 1Get).
                    ulistfrm.userGrid1.DispUserList(new chat[] { c });
                    if ((Setting.NameAutoGet && string.IsNullOrEmpty(u.DisplayName) || Setting.ThumbAutoGet && string.IsNullOrEmpty(u.IconUrl))
                        && !Utility.Check184(c.UserId))
                    {
                        GridOf(cast).addImageGetter(cast, u);
                    }
                }
            }

            // The NG list of every broadcast (nglist.xml), then the community's own when it is used.
            var rules = Setting.useNG && cast.NGManager != null ? commmentChecker.list.Concat(cast.NGManager.NgClients) : commmentChecker.list;
            foreach (var ng in rules)
            {
                string target = ng.type == NGClient.TYPE.ユーザーID ? c.UserId : ng.type == NGClient.TYPE.コマンド ? c.Mail : c.Message;
                if (!string.IsNullOrEmpty(ng.source) && target != null && target.Contains(ng.source))
                {
                    c.FilteredReason = Filteringtype.FilteringResult;
                    c.FilterSource = ng.source;
                    break;
                }
            }
            if (c.FilteredReason == Filteringtype.None && c.score < 0 && c.score <= NgShareLimit(Setting.NGShareLevel))
            {
                c.FilteredReason = Filteringtype.FilteringResult;
                c.FilterSource = "NG共有";
            }

            if (!log)
            {
                if (cast.CountPerMin != null)
                {
                    lock (cast.CountPerMin)
                    {
                        cast.CountPerMin.Add(DateTime.Now);
                        cast.CountPerMin.RemoveAll(d => d < DateTime.Now.AddMinutes(-1));
                    }
                }
                cast.LastComment = c.Message;
                cast.LastCommentTime = Utility.DateTimeToUnixTime(DateTime.Now);
            }
        }

        /// <summary>Registers the handle a listener gives in the comment (nameRegistRule), within the set limits.</summary>
        private void RegistHandle(chat c, UserInfo u)
        {
            if (!Setting.nameRegist || string.IsNullOrEmpty(Setting.nameRegistRule) || c.Message.StartsWith("/")) return;
            Match m;
            try
            {
                m = Regex.Match(c.Message, Setting.nameRegistRule, RegexOptions.Singleline);
            }
            catch (ArgumentException)
            {
                return;
            }
            if (!m.Success) return;
            string name = m.Groups[m.Groups.Count - 1].Value.Trim();
            if (name.Length == 0 || name == u.CharaName) return;
            if (Setting.nameRegistLength > 0 && name.Length > Setting.nameRegistLength) return;
            // A handle set by you is kept when nameRegistLock is on.
            if (Setting.nameRegistLock && u.status.HasFlag(UserStatus.Owner)) return;
            if (Setting.nameRegistNG.Any(n => !string.IsNullOrEmpty(n) && name.Contains(n))) return;
            u.CharaName = name;
            u.status |= UserStatus.User;
            u.LastUpdate = DateTime.Now;
            if (!Setting.NoUserInfoSave) userDAO.SaveUser(u);
            userGrid1_SendRegistHandle(this, new NotifyMessageEventArgs(string.Format("{0}さんのコテハンを「{1}」に登録しました", c.UserId, name)));
        }

        /// <summary>
        /// A comment of a connected broadcast: counted, shown (with caster commands made readable)
        /// in its grid unless filtered away, and handed to plug-ins and the comment-timed tools.
        /// </summary>
        private void ReceiveComment(chat raw)
        {
            var cast = raw.cast;
            ProcessChat(raw, false);
            // Only commands are rewritten; a plain comment is shown as it came.
            var shown = raw;
            if (raw.Message != null && raw.Message.StartsWith("/"))
            {
                shown = new chat(raw, MsgSetting.getNameValues());
                shown.FilteredReason = raw.FilteredReason;
                shown.FilterSource = raw.FilterSource;
            }
            bool hide = shown.FilteredReason == Filteringtype.FilteringResult && Setting.ngAction != NgAction.DispNG
                || Setting.dispLevel == ChatDispLevel.NoDisp && !raw.IsCaster;
            if (!hide)
            {
                AddChat(shown);
            }
            ThreadPool.QueueUserWorkItem((o) =>
            {
                OnReceiveChat(new ReceiveChatEventArgs(raw));
                // Own and caster comments do not start tools, so a tool that posts cannot feed itself.
                if (raw.No != 0 && !raw.yourpost && !raw.IsCaster && raw.UserId != cast.user_id.ToString()) _ext_tools.Fire(t => t.OnComment, cast, raw);
            });
        }

        /// <summary>Saves the broadcast and its comments in the log database (manual: 保存, also when logs are off).</summary>
        private void saveChat(broadcast cast, bool manual)
        {
            if (cast == null) return;
            if (Setting.NoLogSave && !manual) return;
            if (InvokeRequired)
            {
                Invoke(new saveChat_delegate(saveChat), cast, manual);
                return;
            }
            var chats = GridOf(cast).getChats(cast.ms_thread).Where(c => c.No != 0).ToArray();
            clsDatabase.SaveLive(cast);
            clsDatabase.SaveChats(chats, cast.liveid, cast.Coid, cast.ms_thread);
            if (manual) ShowStatusMessage(string.Format("{0}のコメント{1}件を保存しました", cast.liveid, chats.Length));
        }

        /// <summary>Saves the comments of the current broadcast to a file: 0 text, 1 XML.</summary>
        private void saveFile(int type)
        {
            var cast = CurrentCast;
            if (cast == null) return;
            var chats = GridOf(cast).getChats(cast.ms_thread).ToArray();
            using (var dlg = new SaveFileDialog())
            {
                dlg.FileName = cast.liveid + (type == 0 ? ".txt" : ".xml");
                dlg.Filter = type == 0 ? "テキスト ファイル|*.txt" : "XML ファイル|*.xml";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                if (type == 0)
                {
                    var sb = new StringBuilder();
                    sb.AppendLine(cast.ToString());
                    foreach (var c in chats)
                    {
                        sb.AppendFormat("{0}\t{1}\t{2}\t{3}\t{4}", c.No, c.Date.ToString("yyyy/MM/dd HH:mm:ss"), c.UserId, c.Mail, c.Message.Replace("\n", " ")).AppendLine();
                    }
                    File.WriteAllText(dlg.FileName, sb.ToString(), Encoding.UTF8);
                }
                else
                {
                    new XElement("packet",
                        new XElement("thread", new XAttribute("thread", cast.ms_thread ?? ""), new XAttribute("liveid", cast.liveid ?? ""), new XAttribute("title", cast.title ?? "")),
                        chats.Select(c => new XElement("chat",
                            new XAttribute("thread", c.Thread ?? ""), new XAttribute("no", c.No), new XAttribute("vpos", c.Vpos),
                            new XAttribute("date", Utility.DateTimeToUnixTime(c.Date)), new XAttribute("mail", c.Mail ?? ""),
                            new XAttribute("user_id", c.UserId ?? ""), new XAttribute("premium", c.Premium), new XAttribute("anonymity", c.Anonymity ? 1 : 0),
                            c.Message))).Save(dlg.FileName);
                }
                ShowStatusMessage(dlg.FileName + "に保存しました");
            }
        }

        /// <summary>
        /// The times of the broadcast changed (player status): the status button follows, and plug-ins and the clock
        /// are told; the info panel and the clock read the new end time on their next tick.
        /// </summary>
        private void changeBroadcastTime(broadcast cast)
        {
            // Not waited for: a pool thread must not hang on a window that is closing.
            try
            {
                BeginInvoke(new MethodInvoker(() => reservedStatus_set(false)));
            }
            catch (InvalidOperationException)
            {
            }
            ThreadPool.QueueUserWorkItem((o) => OnReceiveContentStatus(new ReceiveContentStatusEventArgs(cast)));
        }

        /// <summary>Fills 過去一週間 with the saved broadcasts of the community from the last seven days.</summary>
        private void LoadPastWeek(string coid)
        {
            if (string.IsNullOrEmpty(coid)) return;
            var lives = clsDatabase.GetLiveInfoList(coid);
            Utility.DoInvoke(() =>
            {
                過去一週間ToolStripMenuItem.DropDownItems.Clear();
                foreach (var li in lives.OrderByDescending(c => c.Date))
                {
                    var item = new ToolStripMenuItem(string.Format("{0:MM/dd HH:mm} {1} {2}", li.Date, li.LiveId, li.LiveName)) { Tag = li };
                    item.Click += item_Click;
                    過去一週間ToolStripMenuItem.DropDownItems.Add(item);
                }
            }, this);
        }

        #endregion

        #region handlers

        private void connectionTable_ReceivedMessage(object sender, ReceivedMessageEventArgs e)
        {
            var c = e.chat;
            if (c == null) return;
            if (c.cast == null) c.cast = connectionTable.getConnection(e.liveid);
            if (c.cast == null) return;
            ReceiveComment(c);
        }

        /// <summary>A broadcast is being removed (still listed): its comments are saved, then taken off the grid.</summary>
        private void connectionTable_DeleteCast(object sender, DeleteCastEventArgs e)
        {
            if (e.save)
            {
                saveChat(connectionTable.getConnection(e.liveid), false);
            }
            Utility.DoInvoke(() =>
            {
                chatGridView1.RemoveThread(e.thread);
                setTitle(CurrentCast == null ? "" : CurrentCast.title);
            }, this);
            if (e.lastCommunityCast)
            {
                lock (_users)
                {
                    foreach (var key in _users.Where(c => c.Value.coid == e.coid).Select(c => c.Key).ToArray())
                    {
                        if (!Setting.NoUserInfoSave) userDAO.SaveUser(_users[key]);
                        _users.Remove(key);
                    }
                }
            }
        }

        /// <summary>The comment server took the thread: the broadcast is connected.</summary>
        private void connectionTable_ReceivedThread(object sender, ConnectServerEventArgs e)
        {
            var cast = connectionTable.getConnection(e.liveid);
            if (cast == null) return;
            ShowStatusMessage(cast.title + "に接続しました");
            if (cast.nicoWebSocket != null)
            {
                cast.nicoWebSocket.TagUpdated -= nicoWebSocket_TagUpdated;
                cast.nicoWebSocket.TagUpdated += nicoWebSocket_TagUpdated;
            }
            // Whether this account may post BSP comments on the broadcast (its player settings).
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    cast.ParseJsonPlayer(Wait(() => nicoWebAPI.getWebAPI(cast.liveid, "player")));
                }
                catch (Exception ex)
                {
                    Utility.printDebug("player {0}", ex.Message);
                }
            });
            ThreadPool.QueueUserWorkItem((o) =>
            {
                OnConnectedServer(new ReceiveContentStatusEventArgs(cast));
                _ext_tools.Fire(t => t.OnStart, cast, null);
                try
                {
                    LoadPastWeek(cast.Coid);
                }
                catch (InvalidOperationException)
                {
                    // the window was closed meanwhile
                }
            });
        }

        /// <summary>
        /// On the account's own broadcast the NG list is also the site's broadcaster NG list (ssng), which keeps what
        /// it catches from every viewer: the entries the site lacks are added, those no longer listed are deleted.
        /// </summary>
        private void SaveBroadcasterNg(broadcast cast)
        {
            if (cast == null || cast.is_owner != 1 || cast.NGManager == null || cast.accountList_User == null) return;
            var ng = cast.NGManager;
            var list = ng.NgClients.Select(c => new nicoWebAPI.Niconamassng_para { type = ng.ftypeToNgtype(c.type), body = c.source }).ToList();
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    // The library's NG list calls act for the account of Utility.userSession.
                    Utility.userSession = cast.accountList_User.session;
                    var site = Wait(() => nicoWebAPI.Get_unama_tool_v2_programs_ssng(cast.liveid));
                    if (site == null || site.data == null)
                    {
                        ShowFaitalMessage("放送者NGリストを取得できませんでした");
                        return;
                    }
                    var added = list.Where(n => !site.data.Any(d => d.type == n.type && d.body == n.body)).ToList();
                    var gone = site.data.Where(d => !list.Any(n => n.type == d.type && n.body == d.body)).Select(d => d.id).ToArray();
                    if (added.Count > 0) Wait(() => nicoWebAPI.Post_unama_tool_v2_programs_ssng(cast.liveid, added));
                    if (gone.Length > 0) Wait(() => nicoWebAPI.Delete_unama_tool_v2_programs_ssng(cast.liveid, gone));
                }
                catch (Exception ex)
                {
                    ShowFaitalMessage("放送者NGリストを更新できませんでした:" + ex.Message);
                }
            });
        }

        /// <summary>Tags were added to a connected broadcast: TagAdd announces them (Alltags ends with a space after each tag).</summary>
        private void nicoWebSocket_TagUpdated(object sender, TagUpdatedEventArgs e)
        {
            ThreadPool.QueueUserWorkItem((o) => TagAdd?.Invoke(this, new TagAddEvenArgs(e.added, e.cast.tags + " ")));
        }

        private void connectionTable_ReceivedError(object sender, ReceivedErrorEventArgs e)
        {
            ShowFaitalMessage(e.Message);
        }

        /// <summary>Another broadcast is selected, or the state of one changed.</summary>
        private void connectionTable_changeChatStatus(object sender, ReceiveContentStatusEventArgs e)
        {
            var cast = e.Status;
            Utility.DoInvoke(() =>
            {
                // The grid and its info panel show the selected broadcast, or all of them under すべて.
                if (cast == null) chatGridView1.SetFilter(new List<broadcast>(), true, true);
                else if (cast.MessageFrm == null) chatGridView1.SetFilter(cast);
                setTitle(cast == null ? "" : cast.title);
                chatwindow1._chatpanel.Enabled = cast != null && cast.CanPostComment;
                if (CommentWindow != null && cast != null) CommentWindow.Text = cast.title;
                reservedStatus_set(false);
            }, this);
            if (cast != null)
            {
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    OnReceiveContentStatus(new ReceiveContentStatusEventArgs(cast));
                    _ext_tools.Fire(t => t.OnChange, cast, null);
                });
            }
        }

        /// <summary>切断: the selected broadcast is disconnected; pressed again, it is taken off the list.</summary>
        private void 切断ToolStripButton_Click(object sender, EventArgs e)
        {
            connectionTable.DeleteCurrentCast();
        }

        private void connectionTable_DisConnect(object sender, ConnectStreamEventArgs e)
        {
            ShowStatusMessage("切断しました");
            ThreadPool.QueueUserWorkItem((o) => OnDisconnectedServer(e));
        }

        /// <summary>The grid's 60-second heartbeat: plug-ins get it, and the broadcast's status is refreshed.</summary>
        private void chatGridView1_HeartBeat(object sender, HeartBeatEventArgs e)
        {
            ThreadPool.QueueUserWorkItem((o) => OnHeartBeat(e));
            if (e.broadcast != null && e.broadcast.ended_time == 0 && e.broadcast.nicoWebSocket != null)
            {
                updatePlayerStatus(e.broadcast);
            }
        }

        private void Logviewfrm2_eDeleteCommunity(object sender, LogViewEventArgs2 e)
        {
            new running("ログ削除", "削除中。しばらくお待ちください。", Setting.progressPosition, ICON_banner).Show(this, () =>
            {
                clsDatabase.DeleteLivesData(new ManagingData[] { new ManagingData { Id = e.TargetID } }, new ManagingData[0], new ManagingData[0]);
                Utility.DoInvoke(() => listBox2_SelectedIndexChanged(Logviewfrm2, null), Logviewfrm2);
            });
        }

        /// <summary>Opens the log of the broadcast of the comment chosen in the search window (別窓: in a window of its own).</summary>
        private void この放送ログを開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var c = _findForm.SelectedChat;
            if (c == null) return;
            Logviewfrm_eOpenLive(sender, new LogViewEventArgs(c.Thread, c.lid, c.No));
            if (sender == _findForm.別窓で放送ログを開くToolStripMenuItem)
            {
                var cast = connectionTable.getConnection(c.lid);
                if (cast != null) openChatWindow(cast);
            }
        }

        /// <summary>Debug menu: hands the selected comment to the plug-ins as if it had been received.</summary>
        private void sendCommentPlugin_Click(object sender, EventArgs e)
        {
            var c = GetSelectedChat(sender);
            if (c == null) return;
            ThreadPool.QueueUserWorkItem((o) => OnReceiveChat(new ReceiveChatEventArgs(c)));
        }

        private void pastSearch_CheckedChanged(object sender, EventArgs e)
        {
            // "Next" continues a search of the grid only; the log search lists everything at once.
            _findForm.nextSearch.Enabled = false;
        }

        private void findText_TextChanged(object sender, EventArgs e)
        {
            // A new text needs a new search before "next".
            _findForm.nextSearch.Enabled = false;
        }

        /// <summary>Draws a broadcast of the URL box in its community colour.</summary>
        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;
            var combo = (ComboBox)sender;
            var item = combo.Items[e.Index];
            Color fore = e.ForeColor;
            var cast = item as broadcast;
            if (cast != null && cast.CommunityColor != Color.Empty && (e.State & DrawItemState.Selected) == 0)
            {
                fore = cast.CommunityColor;
            }
            TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, e.Bounds, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }

        /// <summary>Draws an account of the account box on its colour.</summary>
        private void ComboBox_DrawItem1(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;
            var combo = (ComboBox)sender;
            string name = combo.Items[e.Index].ToString();
            var user = accountManage == null ? null : accountManage.GetAccountSelected(name);
            int argb;
            if (user != null && int.TryParse(user.backcolor, out argb) && (e.State & DrawItemState.Selected) == 0)
            {
                using (var b = new SolidBrush(Color.FromArgb(255, Color.FromArgb(argb))))
                {
                    e.Graphics.FillRectangle(b, e.Bounds);
                }
            }
            TextRenderer.DrawText(e.Graphics, name, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// An exception nothing caught on the UI thread: written to the error log and shown; with
        /// "エラーレポート送信しないで自動的に再起動する" the program restarts instead.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Program.ErrorLogging(e.Exception);
            Utility.printDebug(Utility.MakeExceptionReport(e.Exception));
            if (Setting != null && Setting.NoUse_errorRepo)
            {
                Application.Restart();
                return;
            }
            MessageBox.Show(this, e.Exception.Message + "\n\n" + Program.error_report + "に記録しました。", "エラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void m_remote_OnRemoteOpenLive(nicoviewLink.RemoteObject.RemoteOpenLiveEventArgs e)
        {
            Utility.DoInvoke(() =>
            {
                VisibleWindow(false);
                if (!string.IsNullOrEmpty(e.liveid))
                {
                    Url_ComboBox.Text = e.liveid;
                    ConnectLivestream(e.liveid);
                }
            }, this);
        }

        private void m_remote_OnRemotePostOwnerComment(nicoviewLink.RemoteObject.RemotePostOwnerCommentEventArgs e)
        {
            PostOwnerComment(e.Message, e.Command, e.Name);
        }

        private void 配信中の放送に接続NToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectOnAir();
        }

        /// <summary>Connects to the broadcast the chosen account is on air with, if any.</summary>
        private async void ConnectOnAir()
        {
            var user = SelectedAccount;
            if (user == null)
            {
                ShowFaitalMessage("利用できるアカウントがありません");
                return;
            }
            var ou = await nicoWebAPI.GetNiconamaOnairsUserInfo(user.session);
            if (ou != null && ou.meta != null && ou.meta.status == "200" && ou.data != null && !string.IsNullOrWhiteSpace(ou.data.programId))
            {
                ConnectLivestream(ou.data.programId);
            }
            else
            {
                ShowStatusMessage("配信中の放送はありません");
            }
        }

        /// <summary>自動接続: connect to the account's own broadcast at start.</summary>
        private void autoconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            autoconnectToolStripMenuItem.Checked = !autoconnectToolStripMenuItem.Checked;
            Setting.AutoConnect = autoconnectToolStripMenuItem.Checked;
        }

        /// <summary>Shows the statistics area of the grid in full, or pins it back.</summary>
        private void 統計情報エリア全表示AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Setting.window_info)
            {
                chatGridView1.Attach();
            }
            else
            {
                chatGridView1.Dettach();
                chatGridView1.ShowPanel();
            }
            統計情報エリア全表示AToolStripMenuItem.Checked = Setting.window_info;
        }

        private void 放送切り替えタブToolStripMenuItem_Click(object sender, EventArgs e)
        {
            放送切り替えタブToolStripMenuItem.Checked = !放送切り替えタブToolStripMenuItem.Checked;
            Setting.useTabswitch = 放送切り替えタブToolStripMenuItem.Checked;
            liveTabpanel.Visible = Setting.useTabswitch;
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.UnicodeText) || e.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>A dropped URL or id goes into the URL box and is connected to.</summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            var text = (string)(e.Data.GetData(DataFormats.UnicodeText) ?? e.Data.GetData(DataFormats.Text));
            if (string.IsNullOrEmpty(text)) return;
            Url_ComboBox.Text = text.Trim();
            ConnectLivestream(Url_ComboBox.Text);
        }

        #endregion

        #region plug-ins

        /// <summary>
        /// Loads the plug-ins of the plug-in folder that are not left out in the plug-in manager,
        /// tells them the host is ready (Initialized), and then connects to the broadcast given on
        /// the command line, or to the account's own broadcast when 自動接続 is on.
        /// </summary>
        private void pluginLoader_Tick(object sender, EventArgs e)
        {
            pluginLoader.Enabled = false;
            plugins = new List<IPlugin>();
            foreach (var info in PluginInfo.FindPlugins(new string[0], Setting.PluginPath))
            {
                var sel = Setting.ExcludePlugins.FirstOrDefault(c => c.classname == info.ClassName);
                if (sel == null)
                {
                    sel = new PluginSelector(info);
                    Setting.ExcludePlugins.Add(sel);
                }
                sel.location = info.Location;
                if (!sel.exclude)
                {
                    LoadPluginInstance(sel);
                }
            }
            _pluginsLoaded = true;
            OnInitialized(EventArgs.Empty);

            if (!string.IsNullOrEmpty(_startupLiveId))
            {
                Url_ComboBox.Text = _startupLiveId;
                ConnectLivestream(_startupLiveId);
            }
            else if (Setting.AutoConnect && Setting.BroadCasterMode)
            {
                ConnectOnAir();
            }
        }

        private IPlugin LoadPluginInstance(PluginSelector sel)
        {
            var p = new PluginInfo(sel.location, sel.classname).CreateInstance(this);
            if (p == null) return null;
            plugins.Add(p);
            sel.name = p.Name;
            return p;
        }

        /// <summary>Loads one plug-in from the plug-in manager and initialises only that plug-in.</summary>
        private bool AppendPlugin(PluginSelector plugin)
        {
            if (plugins == null) plugins = new List<IPlugin>();
            if (plugins.Any(c => c != null && c.ToString() == plugin.classname)) return false;
            var before = Initialized == null ? new Delegate[0] : Initialized.GetInvocationList();
            var p = LoadPluginInstance(plugin);
            if (p == null)
            {
                ShowFaitalMessage(plugin.classname + "をロードできませんでした");
                return false;
            }
            plugin.exclude = false;
            if (_pluginsLoaded && Initialized != null)
            {
                foreach (EventHandler h in Initialized.GetInvocationList().Except(before))
                {
                    h(this, EventArgs.Empty);
                }
            }
            return true;
        }

        #endregion

        #region start and close

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _initializeFinished = true;
            Nosave = false;
            UrlComboboxAdjuster(this);
        }

        /// <summary>
        /// Closing: broadcasts are closed (their comments saved), plug-ins are told, and the settings,
        /// the view settings, the NG list and the users are written. The settings file that loaded
        /// well at start is kept as config.xml.bak first.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel) return;
            Program.formclosing = true;
            if (_mainControlTimer != null) _mainControlTimer.Dispose();
            if (Nosave || Setting == null) return;

            if (WindowState == FormWindowState.Normal)
            {
                Setting.frmLocation = Location;
                Setting.frmSize = Size;
            }
            Setting.lastLive = Url_ComboBox.Text;
            Setting.toolstripIndex = toolStrip1.Items.Cast<ToolStripItem>().Where(c => !(c.Tag is ext_tool_item)).Select(c => c.Name).ToArray();
            Setting.chat_184 = chatwindow1.chatmode.Checked;
            Setting.chatwin_name = chatwindow1.chatname.Text;
            Setting.AutoSelects = chatwindow1.AutoSelect.SelectedIndex;
            Setting.userlist_autoOpen = ulistfrm.Visible;
            // The clock keeps its place when it closes; Mono closes owned windows without telling them.
            if (clock != null) clock.Close();

            connectionTable.DeleteAllCast(true);
            OnPluginDispose(EventArgs.Empty);

            try
            {
                string config = Path.Combine(Program.ConfigPath, Program.ConfigFileName);
                if (!backupDisable && File.Exists(config))
                {
                    File.Copy(config, Path.Combine(Program.ConfigPath, "config.xml.bak"), true);
                }
                Setting.Save(Program.ConfigPath, Program.ConfigFileName);
                chatGridView1.SaveSetting(Path.Combine(Setting.ConfigPath, "viewerConfig.xml"));
                commmentChecker.saveList(Path.Combine(Setting.ConfigPath, "nglist.xml"));
                BrowserConfigSave();
            }
            catch (Exception ex)
            {
                Program.ErrorLogging(ex);
            }
            if (!Setting.NoUserInfoSave)
            {
                lock (_users)
                {
                    foreach (var u in _users.Values)
                    {
                        userDAO.SaveUser(u);
                    }
                }
            }
            notifyIcon1.Visible = false;
            if (IPCChannel != null)
            {
                try
                {
                    ChannelServices.UnregisterChannel(IPCChannel);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Keeps the screen saver and sleep off while broadcasts are open (setting ssblock): Windows is told the
        /// display is in use; on X11 the screen saver's idle time starts again.
        /// </summary>
        private static class ssBlock
        {
            [DllImport("kernel32.dll")]
            private static extern uint SetThreadExecutionState(uint esFlags);

            [DllImport("libX11")]
            private static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11")]
            private static extern int XResetScreenSaver(IntPtr display);
            [DllImport("libX11")]
            private static extern int XFlush(IntPtr display);

            private const uint ES_SYSTEM_REQUIRED = 0x00000001;
            private const uint ES_DISPLAY_REQUIRED = 0x00000002;
            private static IntPtr _display;

            public static void PreventScreenSaverFromStarting()
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SetThreadExecutionState(ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED);
                    return;
                }
                if (_display == IntPtr.Zero) _display = XOpenDisplay(IntPtr.Zero);
                if (_display == IntPtr.Zero) return;
                XResetScreenSaver(_display);
                XFlush(_display);
            }
        }

        #endregion
    }
}
