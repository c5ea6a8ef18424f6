/*
 * Builds the main window and gets the whole application ready before it is shown. It first
 * publishes a remoting object over an IPC channel, so other processes can open a live or post
 * comments. It then picks the configuration folder and offers to migrate older settings and
 * databases. Settings are loaded from the main file, its backup or a converted legacy binary, and
 * the data directories are ensured. Finally it creates the helper forms, connection table, chat
 * grid and plugins and wires them together. The Setting object built early feeds every later step,
 * so the order of these stages matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ixnoRex;
using GartaRex;
using nicoView2.cls;
using nicoView2.data;
using nicoView2.sub;
using Microsoft.Win32;
using System.Security.Cryptography;
using valrodexPlugin2;
using nicoView2.Properties;
using nicoviewLink;
using System.Security.Principal;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows.Forms.VisualStyles;
using Trinet.Core.IO.Ntfs;

#pragma warning disable 1591

namespace nicoView2
{
    public partial class Form1
        : Form, IPluginHost, ICommnetAgent
    {
        #region IPluginHost メンバ

        /// <summary>
        /// Starts with an empty delegate, so raising the event never needs a null check even when
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler<ConnectStreamEventArgs> DisconnectedServer = delegate { };

        #endregion

        /// <summary>
        /// Starts true and is set true again just before each Environment.Exit taken during
        /// construction.
        /// </summary>
        private bool Nosave = true;
        /// <summary>
        /// Environment number returned by LoadEnvList; 1 adds no folder suffix, any other value
        /// appends "_" and the number, so 3 yields folders such as "NicoView3_3".
        /// </summary>
        private int envSelect = -1;

        private bool _findForm_Current = true;
        private bool _findForm_warn = true;
        private string _startupLiveId = "";
        private bool _AllStand = true;
        /// <summary>
        /// Becomes false only when the main config file loads without an exception; stays true
        /// after loading from the backup, converting a legacy file or starting with defaults.
        /// </summary>
        private bool backupDisable = true;

        public Form1(string[] args)
        {

            // The key comes from Utility.MakeKey and is created before anything else in the
            // constructor.
            PASSWORD_KEY = Utility.MakeKey();
            myForm = new TitleBarOverrideForm(this);
            
            Utility.debugmode=Program.debugmode ;
            // Recorded before any slow migration dialogs run, so it marks the moment the window
            // began constructing.
            _startDatetime = DateTime.Now;

            // The remote object and its handlers come first, so that they are in place even where the
            // channel can't be registered (an unsecurable channel under Mono).
            m_remote =
                new nicoviewLink.RemoteObject();

            m_remote.OnRemoteOpenLive += new nicoviewLink.RemoteObject.RemoteOpenLiveHandler(m_remote_OnRemoteOpenLive);
            m_remote.OnRemotePostOwnerComment += new nicoviewLink.RemoteObject.RemotePostOwnerCommentHandler(m_remote_OnRemotePostOwnerComment);
            m_remote.OnRemotePostComment += new nicoviewLink.RemoteObject.RemotePostCommentHandler(m_remote_OnRemotePostComment);
            m_remote.OnRemotePostBSPComment += new nicoviewLink.RemoteObject.RemotePostBSPCommentHandler(m_remote_OnRemotePostBSPComment);
            try
            {
                IPCChannel =
                    new IpcServerChannel(Application.ProductName);
                // Passing true asks remoting to secure the channel; when that fails, the catch
                // below leaves the application running without remote control.
                ChannelServices.RegisterChannel(IPCChannel, true);
                IPCobj =
                    RemotingServices.Marshal(
                    m_remote, "Program");
            }
            catch
            {
                // The failure is only logged in debug output; the remote object keeps its handlers
                // but nothing outside the process can reach it.
                Utility.printDebug("ChannelServices.RegisterChannelでエラー");
            }
            // With this off, HTTP POSTs send their body straight away instead of first waiting for
            // a 100-Continue reply from the server.
            ServicePointManager.Expect100Continue = false;

            InitializeComponent();
            // The account selector and, further down, the URL selector are owner-drawn, so their
            // items only appear through the attached DrawItem handlers.
            アカウントselect.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            アカウントselect.ComboBox.DrawItem += ComboBox_DrawItem1;
            // Shrinks the tab panel to the tab header height, so only the tab strip shows.
            liveTabpanel.Height = live_tabControl.ItemSize.Height;
            // Sends unhandled exceptions raised on the UI thread to Application_ThreadException
            // instead of the default error dialog.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            TagAdd += new TagAddEventHandler(Form1_TagAdd);

            // Keeps the designer's starting position, which is restored if the saved position
            // turns out to lie off every screen's working area.
            saveLocation = this.Location;

            // The initial network state is handed to the connection table later, and the
            // availability-changed handler below keeps it current after that.
            IsNetworkAvailable = Utility.GetConnectedState();

            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);

            // Collects these menu items and the toolbar button into one list so they can be
            // handled together.
            BroadCasterItems = new ArrayList()
            {
                this.配信終了BToolStripMenuItem,
                this.配信中の放送に接続NToolStripMenuItem,
                this.autoconnectToolStripMenuItem,
                this.コメントは表示しないAToolStripMenuItem,
                this.枠取りToolStripMenuItem,
                this.toolStripButton13
            };

            // Each Add takes a caption, a number and an index; the index (6 to 9 here) is the one
            // later passed to ModifyCheck to update that item's check mark.
            windowMenuRuler = new RuleWindowMenu(this);
            windowMenuRuler.Add("ツールメニュー表示",500, 6, (o, ev) =>
            {
                if (toolStripFrm != null)
                {
                    // The floating toolbar form, when it exists, is toggled together with the
                    // docked toolbar.
                    toolStripFrm.Visible = !toolStripFrm.Visible;
                }
                // Layout is suspended around the visibility change, and the chat grid is repainted
                // because the space available to it changes.
                toolStrip1.SuspendLayout();
                toolStrip1.Visible = !toolStrip1.Visible;
                toolStrip1.ResumeLayout();
                chatGridView1.Refresh();
                // Syncs the check mark with the toolbar's actual visibility after the toggle, so
                // the mark follows the toolbar rather than a separate flag.
                windowMenuRuler.ModifyCheck(6, toolStrip1.Visible);
            });

            windowMenuRuler.ModifyCheck(6, true);
            windowMenuRuler.Add("メニュー/ステータス領域表示", 501,7, (o, ev) =>
            {
                // Flips the setting, and winArea_expand then applies it to the window.
                Setting.window_Areamax = !Setting.window_Areamax;
                winArea_expand();
            });
            windowMenuRuler.ModifyCheck(7, true);

            windowMenuRuler.Add("タイトル固定", 502,8, (o, ev) =>
            {
                Setting.permWindowTitle = !Setting.permWindowTitle;
                // These items are created before Setting exists, so their check marks are synced
                // again once the settings have loaded.
                windowMenuRuler.ModifyCheck(8, Setting.permWindowTitle);
            });
            windowMenuRuler.Add("トレイアイコン非表示", 503, 9, (o, ev) =>
            {
                Setting.hideTray = !Setting.hideTray;
                windowMenuRuler.ModifyCheck(9, Setting.hideTray);
                notifyIcon1.Visible = !Setting.hideTray;
            });

            // Separator placed after the four window items, which use indices 6 to 9.
            windowMenuRuler.AddSeparator(10);

            envSelect = LoadEnvList();

            // The window and tray icons are taken from the running executable's own associated
            // icon.
            Icon = Icon.ExtractAssociatedIcon(Assembly.GetExecutingAssembly().Location);
            notifyIcon1.Icon = Icon;
            notifyIcon1.Text = string.Format("{0} {1}", ApplicationName, ApplicationVersion);
            Url_ComboBox.ComboBox.ContextMenuStrip = UrlcontextMenu;
            Url_ComboBox.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            Url_ComboBox.ComboBox.DrawItem += new DrawItemEventHandler(ComboBox_DrawItem);


            string AppPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string localPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The config location is derived only when none was given through
            // Program.parmConfigPath; it sits under LocalApplicationData, with the environment
            // suffix added for any environment other than 1.
            if (Program.parmConfigPath == false)
            {
                Program.ConfigPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"co278640\NicoView3" + (envSelect == 1 ? "" : "_" + envSelect), "conf");
                var shareConfig = AppPath + @"\co278640\NicoView3" + (envSelect == 1 ? "" : "_" + envSelect);
                var localConfig = AppPath + @"\NicoView2" + (envSelect == 1 ? "" : "_" + envSelect);
                // Migration is offered only when the new folder is missing and the older
                // "NicoView2" folder exists, so an existing new folder is never overwritten.
                if ((Directory.Exists(shareConfig) == false) && Directory.Exists(localConfig))
                {
                    // "No" leads to a confirmation, and "No" there goes back to the first
                    // question; the loop ends only on a copy or a confirmed refusal.
                    while (true)
                    {
                        if (MessageBox.Show(this, "以前のアンコちゃんの設定があります。\n設定と、データを引き継ぐことができますが、引き継ぎますか？", "バージョンアップヘルパー", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            copyConfig(localConfig, shareConfig);
                            MessageBox.Show(this, "引継ぎが完了しました。", "報告", MessageBoxButtons.OK);
                            break;
                        }
                        else
                        {
                            if (MessageBox.Show(this, "本当に前の設定を引き継ぎしなくてもいいですか？いいえを選ぶことでもう一度選択できます。", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                break;
                        }
                    }
                }
            }

            // The settings are read from the main file first; if that throws, config.xml.bak is
            // tried instead.
            string config_file = Path.Combine(Program.ConfigPath, Program.ConfigFileName);
            if (File.Exists(config_file))
            {
                // AppSetting is built before Load, so even a failed load leaves a non-null object
                // holding whatever was read before the exception.
                Setting = new AppSetting(selectEnv);
                try
                {
                    Setting.Load(Program.ConfigPath, Program.ConfigFileName);
                    BrowserConfigLoad();
                    backupDisable = false;
                }
                catch
                {
                    backupDisable = true;
                    if (File.Exists(Path.Combine(Program.ConfigPath, "config.xml.bak")))
                    {
                        try
                        {
                            Setting.Load(Program.ConfigPath, "config.xml.bak");
                            // TopMost is set so the message box appears above other windows during
                            // startup; it is overwritten later from Setting.dispTop.
                            TopMost = true;
                            MessageBox.Show(this, "環境設定が壊れていたので前回正常起動時の設定を使います", "いんふぉめーしょん", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch
                        {
                            TopMost = true;
                            MessageBox.Show(this, "前回正常起動時の設定からも復元できませんでしたので読み取れた部分までになっています", "いんふぉめーしょん", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            else
            {
                backupDisable = true;
                // With no config file, ConfigUpdate tries to convert a legacy config.bin and
                // returns null when none exists.
                Setting = ConfigUpdate();
                // For environments above 1 that are still unset, copying environment 1's files is
                // offered; if no config file appears after the copy, conversion and then defaults
                // are used.
                if (selectEnv > 1)
                {
                    if (Setting == null)
                    {
                        TopMost = true;
                        if (MessageBox.Show(this, "環境設定がありません。モード１からコピーができますが、コピーしますか？", "ご確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            copyEnvFiles(selectEnv);
                            if (File.Exists(config_file))
                            {
                                Setting = new AppSetting(selectEnv);
                                Setting.Load(Program.ConfigPath, Program.ConfigFileName);
                                BrowserConfigLoad();
                            }
                            else
                            {
                                Setting = ConfigUpdate();
                                if (Setting == null)
                                {
                                    Setting = new AppSetting(selectEnv);
                                }
                            }
                            Setting.AppDataPath = AppPath + @"\NicoView3" + (envSelect == 1 ? "" : "_" + envSelect) + @"\plugins";
                        }
                    }
                }
            }
            // Final fallback to defaults, with usePlugin set to -1 and broadcaster mode turned
            // off.
            if (Setting == null)
            {
                Setting = new AppSetting(selectEnv);
                Setting.AppDataPath = AppPath + @"\NicoView3" + (envSelect == 1 ? "" : "_" + envSelect) + @"\plugins";
                Setting.usePlugin = -1;
                Setting.BroadCasterMode = false;
            }


            // ConfigPath always comes from Program.ConfigPath, whatever the loaded file held, and
            // CheckDefault runs after it.
            Setting.ConfigPath = Program.ConfigPath;
            Setting.CheckDefault();
            #region ディレクトリ作成と確認
            if (!Directory.Exists(Setting.ConfigPath))
            {
                Directory.CreateDirectory(Setting.ConfigPath);
            }
            // Each directory is created if it is missing; when creation throws, the setting is
            // replaced with a default location so later code has a path it can use.
            if (!Directory.Exists(Setting.AppDataPath))
            {
                try
                {
                    Directory.CreateDirectory(Setting.AppDataPath);
                }
                catch
                {
                    Setting.AppDataPath = AppPath + @"\NicoView3" + (envSelect == 1 ? "" : "_" + envSelect) + @"\plugins";
                }
            }
            if (!Directory.Exists(Setting.PluginPath))
            {
                Setting.PluginPath = localPath + @"\plugins";
            }
            else
            {
                // A plugin folder that exists but holds no .dll files is treated the same as a
                // missing one, and the plugins folder beside the executable is used.
                if (Directory.GetFiles(Setting.PluginPath, "*.dll").Count() == 0)
                {
                    Setting.PluginPath = localPath + @"\plugins";
                }
            }
            if (!Directory.Exists(Setting.skinPath))
            {
                try
                {
                    Directory.CreateDirectory(Setting.skinPath);
                }
                catch
                {
                    // Falls back to the icons folder beside the executable when the skin folder
                    // can't be created; the arrow image paths further down are resolved against
                    // whichever path is left here.
                    Setting.skinPath = localPath + @"\icons";
                }
            }
            if (!Directory.Exists(Setting.DataPath))
            {
                try
                {
                    Directory.CreateDirectory(Setting.DataPath);
                }
                catch
                {
                    Setting.DataPath = AppPath + @"\NicoView3\data";
                }
            }
            if (!Directory.Exists(Setting.IconCachePath))
            {
                try
                {
                    Directory.CreateDirectory(Setting.IconCachePath);
                }
                catch
                {
                    Setting.IconCachePath = AppPath + @"\NicoView3\IconCache";
                }
            }
            // The NGtable folder always lives under the config path and is created without a
            // fallback, so an exception here propagates out of the constructor.
            string ngPath = Setting.ConfigPath + @"\NGtable";
            if (!(Directory.Exists(ngPath)))
            {
                Directory.CreateDirectory(ngPath);
            }
            #endregion
            accountManage = new AccountManage(Setting.ConfigPath + @"\account.conf");
            openBrowser = new nicoView2.OpenBrowser(Setting.ConfigPath + @"\browser.conf");

            LoadMessage();
            // UserDAO is created before the database step because both the import and the
            // conversion below also write user data through it.
            userDAO = new UserDAO(Setting.DataPath);
            try
            {
                nicoView2.data.clsDatabase.setting = Setting;
                // Both existence checks are taken before Initialize runs, so the choice below
                // reflects what was on disk at startup and not anything Initialize does.
                bool oldDbExists = File.Exists(nicoView2.data.clsDatabase.DBpath(2));
                bool currentDbExists = File.Exists(nicoView2.data.clsDatabase.DBpath());
                nicoView2.data.clsDatabase.Initialize();
                // With neither database present, an import from another application's log3.sqlite
                // under LocalApplicationData is offered.
                if (!oldDbExists && !currentDbExists)
                {
                    string npath = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "nwhois", "data", "database", "log3.sqlite" });
                    if (File.Exists(npath))
                    {
                        TopMost = true;
                        if (MessageBox.Show(this, "nwhoisのデータが見つかりました。インポートしますか？", "ご確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            running run = new running("データベースのインポート", "インポートしてます。しばらくお待ちください。", Setting.progressPosition);
                            bool result = false;
                            // The work runs while the progress dialog is shown; &= on bool
                            // evaluates both sides, so the user import runs even if the first
                            // import fails, and result is true only if both succeed.
                            run.Show(this, () =>
                            {
                                result = nicoView2.data.clsDatabase.Import_nwhois(npath);
                                result &= userDAO.Import_nwhois(npath);
                            });
                            MessageBox.Show(this, result ? "データベースのインポートに成功しました。" : "データベースのインポートに失敗しました。", "ご報告");
                        }
                    }
                }
                else
                {
                    // Runs only when the previous-version database exists and the current one
                    // doesn't; it uses the same Yes / confirm-No loop as the settings migration.
                    while (oldDbExists == true && currentDbExists == false)
                    {
                        if (MessageBox.Show(this, "データベースのバージョンアップにより、現在使用しているデータベースを新しいデータベースに変換する必要があります。\n" +
                            "この変換を行うことにより、これまで使用していたコテハン等の各種データを引き続き使用していただくことができるようになります。\n" +
                            "変換しますか？\n" +
                            "[はい]を選択した場合は、直ちに変換が行われますのでしばらくお待ちください。\n" +
                            "[いいえ]を選択した場合は、これまでのコテハン等の各種データはご利用になれませんのでご注意ください。",
                            "データベース変換確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                                running run = new running("データベース変換中", "変換してます。しばらくお待ちください。", Setting.progressPosition);
                                nicoView2.data.clsDatabase.ImportResult result = nicoView2.data.clsDatabase.ImportResult.ImportError;
                                nicoView2.data.UserDAO.ImportResult result2 = UserDAO.ImportResult.ImportError;
                                run.Show(this, () =>
                                {
                                    result = nicoView2.data.clsDatabase.Import_Valrodex(nicoView2.data.clsDatabase.DBpath(2));
                                    clsDatabase.getVersion(nicoView2.data.clsDatabase.DBpath(2));
                                    result2 = userDAO.Import_Valrodex(nicoView2.data.clsDatabase.DBpath(2));
                                });
                            // Success is reported only when both the database import and the user
                            // import return Success; either result left at its ImportError default
                            // counts as failure.
                            MessageBox.Show(this, (result == nicoView2.data.clsDatabase.ImportResult.Success && result2 == nicoView2.data.UserDAO.ImportResult.Success ?
                            "データベース変換に成功しました。\n" : "データベース変換に失敗しました。元のファイルは残っていますが壊れていたのかもしれません\n") + ApplicationName + "を起動します。", "ご報告", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break; ;
                        }
                        else
                        {
                            // Button2 ("No") is the default here, so pressing Enter goes back to
                            // the conversion question instead of giving up the old data.
                            if (MessageBox.Show(this, "「変換しない」選択がされました。これまでのコテハン等の各種データは引き継がれませんが、よろしいですか？\n" +
                                "[いいえ]を選ぶことで、再度確認画面まで戻ります。", "データベース変換確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from database setup ends here: OK deletes the current database
                // file and initializes a fresh one, and Cancel ends the process with exit code 1.
                if (MessageBox.Show(ex.Message + "\nデータベースをクリアしてもいいですか？OKを選択するとクリアします", "DB初期化でエラーになりました", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // A file that failed to open still holds the connection: it is let go first.
                    nicoView2.data.clsDatabase._Finalize();
                    try
                    {
                        // A failed delete is ignored, and Initialize runs either way.
                        System.IO.File.Delete(nicoView2.data.clsDatabase.DBpath());
                    }
                    catch
                    { }
                    nicoView2.data.clsDatabase.Initialize();
                }
                else
                {
                    MessageBox.Show("キャンセルされたので、やりますアンコちゃんの起動を中止します。", "DB初期化でエラーになりました");
                    Nosave = true;
                    Environment.Exit(1);
                }
            }


            // Now that Setting exists, the title-lock check mark created earlier is synced with
            // it; the tray item is synced the same way further down.
            windowMenuRuler.ModifyCheck(8, Setting.permWindowTitle);
            if (Setting.toolstrip_bottom)
            {
                toolStripContainer1.BottomToolStripPanel.Controls.Add(this.toolStrip1);
            }

            // DockStyle.None is treated as Top; only Top and Bottom are applied, so any other dock
            // value leaves the menu strip where the designer placed it.
            if (Setting.menustrip_dock == DockStyle.None)
            {
                Setting.menustrip_dock = DockStyle.Top;
            }
            if (Setting.menustrip_dock == DockStyle.Top ||
                Setting.menustrip_dock == DockStyle.Bottom)
            {
                menuStrip1.Dock = Setting.menustrip_dock;
                menuDockset(menuStrip1.Dock);
                ビューの項目設定VToolStripMenuItem.DropDown = chatGridView1.chatHeaderselectmenu;
            }
            loadStyleSettings(Program.sysstyle);
            #region アイコン画像
            Resources_arrow_out = Path.Combine(Setting.skinPath, "arrow_out.png");
            Resources_arrow_in = Path.Combine(Setting.skinPath, "arrow_in.png");
            #endregion

            // The helper objects must exist before ComponentInit runs and before their settings
            // files are loaded and their events attached below.
            bouyomiPlugin = new BouyomichanForm();
            nicolovelistenerplugin = new nicoView2.nicolovelistener();

            _ext_tools = new Ext_tools(this, Setting);

            commmentChecker = new nicoView2.sub.CommentCheck();
            _findForm = new nicoView2.sub.FindForm(this, userDAO);

            ulistfrm = new nicoView2.sub.userListfrm(userDAO, this);
            wakumng = new nicoView2.wakutoriCls(this);
            wakumng.debug = Program.debugmode;
            connectionTable = new nicoView2.clsConnectionManager(this, Url_ComboBox, this, userDAO, live_tabControl);
            ComponentInit();
            // host is assigned before pluginInitialize, since initialization runs with the host
            // already set.
            bouyomiPlugin.host = this;
            bouyomiPlugin.pluginInitialize();
            nicolovelistenerplugin.host = this;

            _ext_tools.Load(Setting.ConfigPath + @"\tools.xml");
            commmentChecker.loadList(Setting.ConfigPath + @"\nglist.xml");
            _findForm.LoadSetting(Setting.ConfigPath + @"\findForm.xml");
            _findForm.newSearch.Click += new EventHandler(newSearch_Click);
            _findForm.nextSearch.Click += new EventHandler(nextSearch_Click);
            _findForm.FormClosing += new FormClosingEventHandler(_findForm_FormClosing);
            // The search box shares the URL box's KeyPress handler.
            _findForm.findText.KeyPress += new KeyPressEventHandler(Url_ComboBox_KeyPress);
            _findForm.findText.KeyDown += new KeyEventHandler(findText_KeyDown);
            _findForm.findText.TextChanged += new EventHandler(findText_TextChanged);
            _findForm.pastSearch.CheckedChanged += new EventHandler(pastSearch_CheckedChanged);

            // Both log-opening menu items use the same handler; it receives the clicked item as
            // sender.
            _findForm.この放送ログを開くToolStripMenuItem.Click += new EventHandler(この放送ログを開くToolStripMenuItem_Click);
            _findForm.別窓で放送ログを開くToolStripMenuItem.Click += new EventHandler(この放送ログを開くToolStripMenuItem_Click);

            ulistfrm.Icon = Icon;
            ulistfrm.userGrid1.LoadSetting(Setting.ConfigPath + @"\userlistConfig.xml");
            ulistfrm.userGrid1.Send1getNotify += new Send1GetNotifyEventHandler(userGrid1_Send1getNotify);
            ulistfrm.userGrid1.SendRegistHandle += new SendRegistHandleEventHandler(userGrid1_SendRegistHandle);
            wakumng.castStart += new CastEventHandler(wakumng_castStart);
            wakumng.statusMessage += new statusEventHandler(wakumng_statusMessage);

            // The connection table gets the settings and the network state before its events are
            // wired, and it is added to the form's controls like any other child control.
            connectionTable._setting = Setting;
            connectionTable.setIsNetworkAvailable(IsNetworkAvailable);
            connectionTable.ReceivedMessage += new ReceivedMessageEventHandler(connectionTable_ReceivedMessage);
            connectionTable.DeleteCast += new DeleteCastEventHandler(connectionTable_DeleteCast);
            connectionTable.ReceivedThread += new EventHandler<ConnectServerEventArgs>(connectionTable_ReceivedThread);
            connectionTable.ReceivedError += new ReceivedErrorEventHandler(connectionTable_ReceivedError);
            connectionTable.ReceivedResult += new EventHandler<ChatResultReceivedEventArgs>(connectionTable_ReceivedResult);
            connectionTable.NotloginError += new NotloginErrorEventHandler(connectionTable_NotloginError);
            connectionTable.ReceivedCommunityInfo += new ReceivedCommunityInfoEventHandler(connectionTable_ReceivedCommunityInfo);
            connectionTable.changeChatStatus += new changeChatStatusEventHandler(connectionTable_changeChatStatus);
            connectionTable.DisConnect += connectionTable_DisConnect;
            connectionTable.DetectEnd += connectionTable_DetectEnd;
            this.Controls.Add(connectionTable);

            // Failure to load the chat grid's settings aborts startup with exit code 1 instead of
            // continuing with a partly configured view.
            try
            {
                chatGridView1.LoadSetting(Setting.ConfigPath + @"\viewerConfig.xml");
                chatGridView1.LoadInfoSetting(Setting.ConfigPath + @"\casterInfo.xml");
                _castinfo = chatGridView1.getCastInfo();
            }
            catch
            {
                MessageBox.Show(this, "chatGridView1設定中にエラーが発生しました", "エラー");
                Nosave = true;
                Environment.Exit(1);
            }
            chatGridView1.AlertConfigure += new AlertConfigureEventHandler(chatGridView1_AlertConfigure);
            chatGridView1.eOpenLive += new EventHandler<LogViewEventArgs>(Logviewfrm_eOpenLive);
            chatGridView1.HeartBeat += new EventHandler<HeartBeatEventArgs>(chatGridView1_HeartBeat);

            chatGridView1.masterView = true;
            chatGridView1.統計情報ToolStripMenuItem = this.統計情報エリア全表示AToolStripMenuItem;
            chatwindow1.OnInOut += extButton_Click;
            chatwindow1.fontChanger.Click += new EventHandler(fontChanger_Click);
            chatwindow1.chatmode.Checked = Setting.chat_184;
            chatwindow1.chatname.Text = Setting.chatwin_name;
            chatwindow1.AutoSelect.SelectedIndex = Setting.AutoSelects;
            chatwindow1.Visible = false;
            chatwindow1.host = this;
            // Comment input is limited to 75 characters.
            chatwindow1.MaxLength = 75;

            windowMenuRuler.ModifyCheck(9, Setting.hideTray);
            notifyIcon1.Visible = !Setting.hideTray;

            _startupLiveId = "";
            // Every argument is scanned for "lv", "co" or "ch" followed by digits anywhere in the
            // text; the last match wins, so "…/watch/lv12345" yields "lv12345".
            foreach (string arg in args)
            {
                Match m = Regex.Match(arg, "(lv|co|ch)\\d+", RegexOptions.Compiled | RegexOptions.Singleline);
                if (m.Success)
                {
                    _startupLiveId = m.Value;
                }
            }

            // The saved toolbar order is a list of item names; each one found is inserted at its
            // list position. index advances for blank or unknown names too, so ["a","","b"] puts a
            // at 0 and b at 2.
            if (Setting.toolstripIndex != null && Setting.toolstripIndex.Length > 0)
            {
                int index = 0;
                foreach (string s in Setting.toolstripIndex)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(s) == false)
                        {
                            ToolStripItem tool = toolStrip1.Items[s];
                            if (tool != null)
                            {
                                toolStrip1.Items.Insert(index, tool);
                            }
                        }
                        index++;
                    }
                    catch
                    {
                    }
                }
            }
            // Item counts are taken before remakeMenu runs, so they reflect only the designer's
            // default items.
            _defaultToolCount = ツールTToolStripMenuItem.DropDownItems.Count;
            _defaultToolStripCount = toolStrip1.Items.Count;
            remakeMenu();
            LoadShortcut(Path.Combine(Setting.ConfigPath, "shortcut.xml"));
            if (Program.debugmode)
            {
                ToolStripMenuItem sendComment = new ToolStripMenuItem();
                sendComment.Text = "コメントをプラグインに送る";
                sendComment.Click += sendCommentPlugin_Click;
                ChatRightClickMenu.Items.Insert(0, sendComment);
            }

            // A System.Threading.Timer first fires after 10 seconds and then every second, on a
            // thread-pool thread rather than the UI thread.
            _mainControlTimer = new System.Threading.Timer(mainControlTimer, null, 10 * 1000, 1000);
            if (Setting.info_font == null)
            {
                Setting.info_font = chatGridView1.castInfoFont;
            }
            try
            {
                Location = Setting.frmLocation;
                Size = Setting.frmSize;
                Main_splitContainer.Dock = DockStyle.Fill;
                Main_splitContainer.Visible = true;
                Main_splitContainer.Panel2Collapsed = true;
                // The comment pane's height is kept by measuring from the bottom: a split
                // container 600 pixels high with comment_height 120 gives a splitter distance of
                // 480.
                Main_splitContainer.SplitterDistance = Main_splitContainer.Height - Setting.comment_height;
                WindowState = FormWindowState.Normal;
                // If the restored bounds don't touch the working area of the screen the window
                // sits on, the designer position is used and written back to the settings.
                if (Screen.GetWorkingArea(this).IntersectsWith(Bounds) == false)
                {
                    Location = saveLocation;
                    Setting.frmLocation = Location;
                }
            }
            catch
            {
                // Any exception here, such as a splitter distance outside the valid range, resets
                // the window position.
                resetWindowLocation();
            }

            Url_ComboBox.Text = Setting.lastLive;
            最小化時にタスクバーに表示しないToolStripMenuItem.Checked = Setting.hideTaskBar;
            常に手前に表示toolStripMenuItem.Checked = Setting.dispTop;
            autoconnectToolStripMenuItem.Checked = Setting.AutoConnect;
            放送切り替えタブToolStripMenuItem.Checked = Setting.useTabswitch;
            liveTabpanel.Visible = Setting.useTabswitch;

            // Replaces the temporary TopMost set for the startup dialogs with the user's "always
            // on top" setting.
            TopMost = Setting.dispTop;
            setTitle("");
            if (Setting.userlist_autoOpen == true)
                ulistfrm.Show(this);
            if (Setting.chatwindow_autoOpen == true)
                コメント入力CToolStripMenuItem_Click(this, null);
            if (Setting.chat_font != null)
            {
                chatGridView1.ChatFont = Setting.chat_font;
            }
            winArea_expand();
            ulistfrm.userGrid1.Refresh();
            nicoView2.data.clsDatabase.Convert_1to2(this);
            // All five sharing-level items use one handler, and setNG共有メニュー then syncs their
            // state.
            なしToolStripMenuItem.Click += NG共有ToolStripMenuItem_Click;
            弱ToolStripMenuItem.Click += NG共有ToolStripMenuItem_Click;
            中ToolStripMenuItem.Click += NG共有ToolStripMenuItem_Click;
            強ToolStripMenuItem.Click += NG共有ToolStripMenuItem_Click;
            最強ToolStripMenuItem.Click += NG共有ToolStripMenuItem_Click;
            setNG共有メニュー();

            // Only the horizontal DPI decides whether the layout warning appears; any value other
            // than 96 shows it.
            Graphics g = this.CreateGraphics();
            // DPIの取得
            float xDpi = g.DpiX;
            float yDpi = g.DpiY;
            g.Dispose();

            if (xDpi != 96)
                MessageBox.Show("ご注意：やります！アンコちゃんは96DPIで作られています。このコンピュータの設定では正しいレイアウトで表示されませんのでご了承下さい。");
            // With quick startup off, plugins load right away by calling the loader's tick handler
            // directly; otherwise the pluginLoader timer is enabled to load them later.
            if (Setting.NotUseQuickStartup == true)
            {
                pluginLoader_Tick(this, null);
            }
            else
                pluginLoader.Enabled = true;
        }

        /// <summary>
        /// Reads the selected cookie source from the application's user settings into
        /// browserCookie.
        /// </summary>
        private void BrowserConfigLoad()
        {
            browserCookie = Properties.Settings.Default.SelectedSourceInfo;
        }

        /// <summary>
        /// Saves the application settings and then reads the selected source back, so browserCookie
        /// matches what was saved.
        /// </summary>
        private void BrowserConfigSave()
        {
            Properties.Settings.Default.Save();
            browserCookie = Properties.Settings.Default.SelectedSourceInfo;
        }


        /// <summary>
        /// When the connection table detects that a broadcast has ended, that broadcast is closed.
        /// </summary>
        private void connectionTable_DetectEnd(object sender, DetectEndEventArgs e)
        {
            CloseCast(e.cast);
        }


        /// <summary>
        /// Initial and maximum count are both 1, so only one caller holds it at a time.
        /// </summary>
        private SemaphoreSlim _semaphore_NotifyProc = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Environment number passed to AppSetting; values above 1 make the constructor offer
        /// copying environment 1's files.
        /// </summary>
        int selectEnv = -1;
        List<chat> _chatbuff = new List<chat>();

        /// <summary>
        /// Converts a legacy config.bin: it deserializes the file, copies fields from AppSetting2,
        /// sets the path mode and base paths, and saves the result as the main config file. It both
        /// assigns and returns the Setting field, so with no config.bin it returns Setting
        /// unchanged.
        /// </summary>
        private AppSetting ConfigUpdate()
        {
            string file = Path.Combine(Program.ConfigPath, "config.bin");
            if (File.Exists(file))
            {
                try
                {
                    // Utility.Deserialize may return null; that case is only logged, and the null
                    // is returned.
                    Setting = (AppSetting)Utility.Deserialize(file);
                    if (Setting != null)
                    {
                        AppSetting2 set2 = new AppSetting2();
                        set2.Load(Program.ConfigPath);
                        // When "last 1000 comments" is off, "all comments" is turned on.
                        if (!Setting.chat_last1000)
                        {
                            Setting.chat_last1000 = false;
                            Setting.chat_lastAll = true;
                        }
                        Setting.ssblock = set2.ssblock;
                        Setting.dblclickEdit = set2.dblclickEdit;
                        Setting.CommentUseToolTip = set2.CommentUseToolTip;
                        Setting.limitCommentSec = set2.limitCommentSec;
                        Setting.limitCommentCount = set2.limitCommentCount;
                        Setting.useUrlShorter = set2.useUrlShorter;
                        Setting.color_AlternationRow = set2.color_AlternationRow;
                        Setting.useAlternationRowColor = set2.useAlternationRowColor;
                        Setting.CustomPathMode = 1;
                        Setting.appBasePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        Setting.configBasePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData); ;
                        Setting.BroadCasterMode = true;
                        // Writing the converted settings to the main config name means the next
                        // start takes the normal load path rather than converting again.
                        Setting.Save(Program.ConfigPath, Program.ConfigFileName);
                        TopMost = true;
                        MessageBox.Show(this, "環境設定をアップデートしました。", "いんふぉめーしょん", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Utility.printDebug("設定が壊れています");
                    }
                }
                catch
                {
                    // Any exception during conversion discards the result, so the caller sees null
                    // and falls back to defaults.
                    Utility.printDebug("コンフィグファイルが壊れていました。初期化されます");
                    Setting = null;
                }
            }
            return Setting;
        }

        #region リモートOBJ関係
        /// <summary>
        /// Remote BSP requests arrive with owner-comment arguments and are forwarded with their
        /// message, command and name.
        /// </summary>
        private void m_remote_OnRemotePostBSPComment(nicoviewLink.RemoteObject.RemotePostOwnerCommentEventArgs e)
        {
            PostBspComment(e.Message, e.Command, e.Name);
        }

        /// <summary>
        /// Remote comment requests are forwarded to PostComment with only their message and
        /// command.
        /// </summary>
        private void m_remote_OnRemotePostComment(nicoviewLink.RemoteObject.RemotePostCommentEventArgs e)
        {
            PostComment(e.Message, e.Command);
        }


        #endregion

    }
}
