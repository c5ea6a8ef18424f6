/*
 * Watches incoming chat through the plugin host and scans each message for a video ID or a web
 * link, which it hands to the settings form's lists. It also posts automatic owner comments for
 * chat number 1 and for later chats. Assigning host subscribes to Initialized and PluginDispose.
 * Initialized builds the form, loads the XML settings, copies them into the form and only then
 * hooks the two chat events. One Setting object is shared with the form: GetSetting copies form
 * values into it, SetSetting copies them back, and closing the form or disposing the plugin writes
 * it to the application data folder.
 */
using System;

using System.IO;
using System.Xml.Serialization;

using valrodexPlugin2;
using GartaRex;

using System.Web;
using System.Media;

using System.Runtime.Serialization.Json;

using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace valrodexRequester
{
    public class RequesterPlugin : IPlugin, IDisposable
    {
        /// <summary>
        /// Relative name inside the host's ApplicationDataFolder; loadSettings and saveSettings
        /// both combine it the same way, so they read and write one file.
        /// </summary>
        private const string SETTING_FILE_NAME = "valrodexRequester.xml";
        private valrodexPlugin2.IPluginHost _host = null;
        private Setting _setting = null;

        /// <summary>
        /// Created in _host_Initialized and set back to null by Dispose, so it is null before
        /// initialization and after disposal.
        /// </summary>
        private FrmSetting frm;


        public valrodexPlugin2.IPluginHost host
        {
            get { return _host; }
            // Assigning the host only wires up its two lifecycle events; all real setup waits for
            // Initialized, when the host is ready to be queried.
            set
            {
                _host = value;

                _host.Initialized += new EventHandler(_host_Initialized);
                _host.PluginDispose+=new EventHandler(_host_PluginDispose);
            }
        }
        private void _host_PluginDispose(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// The order matters: tools.host must be set before anything reads tools.session, settings
        /// must be loaded before the form gets them, and the chat events are hooked last so no chat
        /// is handled before the form and settings exist.
        /// </summary>
        private void _host_Initialized(object sender,EventArgs e)
        {
            tools.host = _host;

            frm = new FrmSetting();

            loadSettings();
            _setting.init();

            frm._setting = _setting;
            frm._host = _host;

            frm.Icon = _host.Win32WindowOwner.Icon;

            frm.FormClosing += new FormClosingEventHandler(form_FormClosing);
            frm.button12.Click +=new EventHandler(button12_Click);
            frm.uRLテストToolStripMenuItem.Click+=new EventHandler(uRLテストToolStripMenuItem_Click);
            // Pushes the loaded values into the form's controls; it needs _setting, so it has to
            // come after loadSettings.
            SetSetting();

            _host.ReceiveChat +=new EventHandler<ReceiveChatEventArgs>(_host_ReceiveChat);
            _host.ReceiveChat1+=new EventHandler<ReceiveChatEventArgs>(_host_ReceiveChat1);

        }
        /// <summary>
        /// Feeds the clipboard text through the same URL analysis as real chat by wrapping it in a
        /// chat object; empty or non-text clipboard content is ignored.
        /// </summary>
        void uRLテストToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!System.Windows.Forms.Clipboard.ContainsText(System.Windows.Forms.TextDataFormat.Text)) return;
            string s = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.Text);
            if (String.IsNullOrEmpty(s)) return;
            System.Threading.ThreadPool.QueueUserWorkItem(AnalizeUrl ,new ReceiveChatEventArgs(new chat(new string[]{"","-1","0000","nickname","0",s,"184","0","0"},false)));
        }





        /// <summary>
        /// Round-trips the values: form to Setting (which re-runs init), then Setting back to the
        /// form, so the controls show what was stored.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            GetSetting();
            SetSetting();
        }

        /// <summary>
        /// Hands the work to a task so the host's event thread is not blocked by the waits and
        /// delays in Send1GetMessage.
        /// </summary>
        void _host_ReceiveChat1(object sender, ReceiveChatEventArgs e)
        {
            Utility.printDebug("chat1 {0}", e.Chat.Message);
            System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(() => this.Send1GetMessage(e));
            t.Start();
        }

        private void Send1GetMessage(ReceiveChatEventArgs e)
        {
            // Chats with no cast never get an automatic comment.
            if (e.Chat.cast == null) return;
            System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
            {
                // Only comments in a broadcast the user owns are answered.
                if (e.Chat.cast.is_owner != 1) return;

                string msg = "";
                // Chat number 1 uses the 1Get template and is skipped when anonymous; numbers
                // above 1 use the first-comment templates. If the matching option is off, msg
                // stays empty and the method returns below.
                if (_setting.Use1GetNotify && e.Chat.No == 1 )
                {
                    if (e.Chat.Anonymity ) return;
                    msg = _setting.Use1GetNotifyTemplate;
                }
                if (_setting.UseFirstNotify && e.Chat.No > 1)
                {
                    // With NameWait on, it polls once a second until IconUrl is filled in, up to
                    // 600 tries, so a comment can be delayed by as much as 600 seconds while the
                    // user's name is looked up.
                    if (e.Chat.userinfo != null && !e.Chat.Anonymity && _setting.NameWait && !e.Chat.Anonymity)
                    {
                        for (int i = 0; i < 600 && string.IsNullOrEmpty(e.Chat.userinfo.IconUrl); i++)
                        {
                            System.Threading.Thread.Sleep(1000);
                            Utility.ProcessMessage();
                        }
                        Utility.ProcessMessage();
                    }
                    // The no-name template is used when there is no user info, the chat is
                    // anonymous, or the name came from a source the settings exclude (automatic or
                    // profile name flags in status).
                    if (e.Chat.userinfo == null 
                        || e.Chat.Anonymity
                        || ((_setting.ExcluedAutoNameed && (e.Chat.userinfo.status & UserStatus.自動取得) > 0)
                            || (_setting.ExcluedProfileNameed && (e.Chat.userinfo.status & UserStatus.名前取得) > 0)))
                    {
                        msg = _setting.UseFirstNotifyTemplateNoName;
                    }
                    else
                    {
                        msg = _setting.UseFirstNotifyTemplate;
                    }

                }
                // An empty template, or an option that is off, means nothing is posted.
                if (string.IsNullOrEmpty(msg)) return;



                // Placeholders are replaced in order. For example, with "$no: $nickname ($count)",
                // chat No 5, name "Ann" and count1Get 0, the result is "5: Ann ()", because a zero
                // count is replaced with an empty string.
                msg = msg.Replace("$no", e.Chat.No.ToString());
                if (e.Chat.userinfo == null || e.Chat.Anonymity)
                {
                    msg = msg.Replace("$nickname", e.Chat.NickName);
                    msg = msg.Replace("$count", "");
                }
                else
                {
                    msg = msg.Replace("$nickname", e.Chat.userinfo.CharaName);
                    if (e.Chat.userinfo.count1Get == 0)
                    {
                        msg = msg.Replace("$count" , "");
                    }
                    else
                    {
                        msg = msg.Replace("$count", e.Chat.userinfo.count1Get.ToString());
                    }
                }

                // An optional pause in milliseconds before posting; 0 or less posts at once.
                if (_setting.responseDelay > 0)
                {
                    System.Threading.Thread.Sleep(_setting.responseDelay);
                }
                // Posts to the chat's own broadcast (cast.liveid), not the host's current one,
                // under the configured assistant name.
                _host.PostOwnerComment(e.Chat.cast.liveid, msg, "",_setting.AssistantName);
            });

        }
        void _host_ReceiveChat(object sender, ReceiveChatEventArgs e)
        {
            if (_host.CurrentCast == null) return;
            // When the user owns the current broadcast, the caster's own messages are not scanned
            // for URLs.
            if (_host.CurrentCast.is_owner == 1 && e.Chat.IsCaster) return; //放送者はルームだろうが

            System.Threading.ThreadPool.QueueUserWorkItem(AnalizeUrl, e);
        }

        /// <summary>
        /// Runs on a pool thread. Video IDs take precedence: only the first match is used, and a
        /// message with both a video ID and a link is handled only as a video.
        /// </summary>
        void AnalizeUrl(object state)
        { 
            ReceiveChatEventArgs args = state as ReceiveChatEventArgs;

            // HTML tags are stripped first, so markup cannot break up or fake a match.
            string msg = Utility._htmlTagRemover.Replace(args.Chat.Message, "");


            // Matches s or n followed by m, n, s or o, or the literal "smile:", then digits. For
            // example, "please play sm12345" yields "sm12345".
            const string regExp_NicoVideo = @"(([sn][mnso]|smile:)\d+)";
            Match m = Regex.Match( msg, regExp_NicoVideo , RegexOptions.Singleline );
            if( m.Success )
            {
                Console.WriteLine( "動画 "+m.Value);
                MovieInfoCnf mc = new MovieInfoCnf();

                mc.video_id = m.Value;
                mc.req_no = args.Chat.No;
                mc.req_sheet = args.Chat.standing;
                mc.req_userid = args.Chat.UserId;
                // With no cast, as for the clipboard test, a fixed label replaces the room name.
                if (args.Chat.cast == null)
                {
                    mc.req_sheet = "テスト";
                }
                else
                {
                    mc.req_sheet = EnumStringAttribute.GetLabel(args.Chat.cast.Room);
                }
                if (args.Chat.userinfo != null && !string.IsNullOrEmpty(args.Chat.userinfo.CharaName))
                {
                    mc.req_username = args.Chat.userinfo.CharaName;
                }


                // The title chat is added only when the movie lookup succeeds.
                if (tools.getMovieInfo(( mc )))
                {
                    // Caster chats show the title only when they start with /prepare or /play and
                    // the matching option is on; other users' chats always do.
                    if (!args.Chat.IsCaster
                        || (args.Chat.Message.StartsWith("/prepare") && _setting.chatprepare )
                        || (args.Chat.Message.StartsWith("/play") && _setting.chatplay ))
                    {
                        // Runs on the form's thread, because it reads form controls and adds a
                        // local chat line.
                        Utility.DoInvoke(delegate
                        {
                            if (frm.UseMovieTitleClient.Checked)
                            {
                                string title = frm.makeMovieTitleMsg(frm.UseMovieTitleClientTemplate.Text, mc);
                                _host.AddChat(new chat(0, title, _host.CurrentCast));
                            }
                        }, frm);
                    }
                }

                bool learnMode = false;
                // The checkbox is read on the form's thread; learnMode keeps false if that read
                // does not run.
                Utility.DoInvoke(delegate { learnMode = frm.learnMode.Checked; }, frm);
                // The && binds tighter than ||: the video goes to AddList when the chat is in an
                // owned broadcast or learn mode is on, and to AddUrl with a built watch-page
                // address otherwise.
                if (args.Chat.cast != null && args.Chat.cast.is_owner == 1 || learnMode)
                {
                    frm.AddList(args.Chat.cast, mc);
                }
                else
                {
                    frm.AddUrl(args, "http://www.nicovideo.jp/watch/" + mc.video_id, mc);
                }
                return;
            }

            // Matches http or https links and stops at the first character outside the allowed
            // set, such as a space or a non-ASCII letter.
            const string regExp_cml = @"((https|http)://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+)";
            m = Regex.Match( msg, regExp_cml,RegexOptions.Singleline );
            if( m.Success )
            {
                Console.WriteLine( m.Value );
                frm.AddUrl( args, m.Value ,null);
                Console.WriteLine( "url解析おわりん" );
                return;
            }
        }

        /// <summary>
        /// Pure copy from Setting to controls; it must mirror GetSetting, so a new option needs a
        /// line in both.
        /// </summary>
        private void SetSetting()
        {
            frm.Use1GetNotify.Checked = _setting.Use1GetNotify;
            frm.Use1GetNotifyTemplate.Text = _setting.Use1GetNotifyTemplate;
            frm.UseFirstNotify.Checked = _setting.UseFirstNotify;
            frm.UseFirstNotifyTemplate.Text = _setting.UseFirstNotifyTemplate;
            frm.UseFirstNotifyTemplateNoName.Text = _setting.UseFirstNotifyTemplateNoName;
            frm.UseURLTitleGetter.Checked = _setting.UseURLTitleGetter;
            frm.UseURLTitleGetterTemplate.Text = _setting.UseURLTitleGetterTemplate;
            frm.UseMovieTitleGetter.Checked = _setting.UseMovieTitleGetter;
            frm.UseMovieTitleGetteTemplate.Text = _setting.UseMovieTitleGetteTemplate;

            frm.UseMovieTitleClient.Checked = _setting.UseMovieTitleClient;
            frm.UseMovieTitleClientTemplate.Text = _setting.UseMovieTitleClientTemplate;

            frm.AssistantName.Text = _setting.AssistantName;
            frm.chatprepare.Checked = _setting.chatprepare;
            frm.chatplay.Checked = _setting.chatplay;
            frm.AcceptRequestTemplate.Text = _setting.AcceptRequestTemplate;
            frm.AcceptRequestCmd.Text = _setting.AcceptRequestCmd;
            frm.movieInfoTemplate.Text = _setting.movieInfoTemplate;
            frm.moviePlusSec.Value = _setting.moviePlusSec;
            frm.startPlayDely.Value = _setting.startPlayDely;
            frm.learnMode.Checked = _setting.learnMode;
            frm.AcceptRequest.Checked = _setting.AcceptRequest;
            frm.Size = _setting.formSize;
            frm.UseTwitter.Checked = _setting.UseTwitter;
            frm.responseDelay.Value = _setting.responseDelay;
            frm.showRedirectUrl.Checked = _setting.showRedirectUrl;
            frm.NameWait.Checked = _setting.NameWait;
            frm.ExcluedAutoNameed.Checked = _setting.ExcluedAutoNameed;
            frm.ExcluedProfileNameed.Checked = _setting.ExcluedProfileNameed;
            frm.prepareDelay.Value = _setting.prepareDelay;
        }
        /// <summary>
        /// Reverse of SetSetting, ending with init so any derived state in Setting follows the new
        /// values.
        /// </summary>
        private void GetSetting()
        {
            _setting.Use1GetNotify = frm.Use1GetNotify.Checked;
            _setting.Use1GetNotifyTemplate = frm.Use1GetNotifyTemplate.Text;
            _setting.UseFirstNotify = frm.UseFirstNotify.Checked;
            _setting.UseFirstNotifyTemplate = frm.UseFirstNotifyTemplate.Text;
            _setting.UseFirstNotifyTemplateNoName = frm.UseFirstNotifyTemplateNoName.Text;

            _setting.UseURLTitleGetter = frm.UseURLTitleGetter.Checked;
            _setting.UseURLTitleGetterTemplate = frm.UseURLTitleGetterTemplate.Text;
        
            _setting.UseMovieTitleGetter = frm.UseMovieTitleGetter.Checked;
            _setting.UseMovieTitleGetteTemplate = frm.UseMovieTitleGetteTemplate.Text;
            

            _setting.UseMovieTitleClient = frm.UseMovieTitleClient.Checked;
            _setting.UseMovieTitleClientTemplate = frm.UseMovieTitleClientTemplate.Text;

            _setting.AssistantName = frm.AssistantName.Text;


            _setting.chatprepare = frm.chatprepare.Checked;
            _setting.chatplay = frm.chatplay.Checked;

            _setting.AcceptRequestTemplate = frm.AcceptRequestTemplate.Text;
            _setting.AcceptRequestCmd = frm.AcceptRequestCmd.Text;
            _setting.movieInfoTemplate = frm.movieInfoTemplate.Text;
            _setting.moviePlusSec = (int)frm.moviePlusSec.Value;
            _setting.startPlayDely = (int)frm.startPlayDely.Value;
            _setting.learnMode = frm.learnMode.Checked;
            _setting.AcceptRequest = frm.AcceptRequest.Checked;
            _setting.responseDelay = (int)frm.responseDelay.Value;
            // Size is kept only in the normal window state, so a minimized or maximized size is
            // never saved as the restore size.
            if (frm.WindowState == System.Windows.Forms.FormWindowState.Normal )
            {
                _setting.formSize = frm.Size;
            }


            _setting.UseTwitter = frm.UseTwitter.Checked;
            _setting.showRedirectUrl = frm.showRedirectUrl.Checked;
            _setting.NameWait = frm.NameWait.Checked;
            _setting.ExcluedAutoNameed = frm.ExcluedAutoNameed.Checked;
            _setting.ExcluedProfileNameed = frm.ExcluedProfileNameed.Checked;
            _setting.prepareDelay = (int)frm.prepareDelay.Value;
            _setting.init();
        }


        /// <summary>
        /// Always false, so Name never gets the running suffix.
        /// </summary>
        public bool IsAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Reuses the single form created at initialization; it is shown owned by the host window
        /// only when hidden, and requests are enabled first.
        /// </summary>
        public void Run()
        {
            if (!frm.Visible)
            {

                if (!frm.AllowRequest)
                {
                    frm.AllowRequest = true;
                }

                frm.Show( _host.Win32WindowOwner);
            }
        }



        private delegate void Send1GetMessagedelegate(ReceiveChatEventArgs e);



        // プラグインの名前
        public string Name
        {
            // プラグインの名前
            get { return string.Format("簡易リクエスタ{0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() )+ (IsAlive ? "起動中" : ""); ; }
        }

        // プラグインの説明
        public string Description
        {
            get { return "自動動画リクエスト放送、おまけで１Get通知機能等も機能を提供します。"; }
        }


        // フォームが閉じられる前のイベントを捕らえる
        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            GetSetting();
            saveSettings();

            // Every close saves settings; a user close is turned into a hide so the form and its
            // event hookups survive for Run to show again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Formのクローズ、アプリケーションの終了をキャンセルして、Formを非表示にする
                frm.Visible = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Leaves a fresh Setting when the file is missing or cannot be deserialized, so _setting
        /// is never null after this call.
        /// </summary>
        private void loadSettings()
        {
            // 設定ファイルのパスを取得する
            string settingPath = Path.Combine(_host.ApplicationDataFolder, SETTING_FILE_NAME);
            if (File.Exists(settingPath) == true)
            {
                // 設定を読み込む
                FileStream xmlfs = new FileStream(settingPath, FileMode.Open, FileAccess.Read);

                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Setting));
                    // XMLファイルから読み込み、逆シリアル化する
                    _setting = (Setting)xs.Deserialize(xmlfs);
                }
                catch
                {
                    xmlfs.Close();
                }
                finally
                {
                    // ファイルを閉じる
                    xmlfs.Close();
                }
            }

            // 設定インスタンスが生成されていない場合
            if (_setting == null)
            {
                _setting = new Setting();
            }
        }

        // フォームの設定を保存する
        private void saveSettings()
        {
            // 設定ファイルのパスを取得する
            string settingPath = Path.Combine(_host.ApplicationDataFolder, SETTING_FILE_NAME);

            // 設定ファイルのパスより、テキストファイルストリームを開く
            FileStream xmlfs = new FileStream(
                settingPath,
                FileMode.Create);

            try
            {
                // FileMode.Create truncates any existing file; a serialization error is only
                // written to the console and leaves whatever was written so far.
                XmlSerializer xs = new XmlSerializer(typeof(Setting));

                // xmlテキストファイルにシリアル化して書き込む
                xs.Serialize(xmlfs, _setting);

                // ファイルを閉じる
                xmlfs.Close();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
                // 閉じる
                xmlfs.Close();
            }
        }

        /// <summary>
        /// Saves first, then closes and releases the form; a repeated call saves again but skips
        /// the form because frm is already null.
        /// </summary>
        public void Dispose()
        {
            saveSettings();
            if (frm == null) return;
            frm.Close();
            frm.Dispose();
            frm = null;
        }
    }
}
