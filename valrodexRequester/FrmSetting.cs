/*
 * The requester plug-in's window, built entirely in code: three tabs, a tool menu, and settings
 * controls exposed as public readonly fields. AddList and AddUrl may be called from any thread;
 * both go through Accepting, which drops the call when requests are off or the window is disposed,
 * and otherwise reposts the same call to the window's thread with BeginInvoke, so the lists change
 * only on the UI thread. That repost needs a window handle, which is why the constructor creates
 * one. AddList can also build a reply with makeMovieTitleMsg and post it as an owner comment
 * through _host from a pool thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GartaRex;
using valrodexPlugin2;

namespace valrodexRequester
{
    /// <summary>
    /// The requester's window: the video requests taken from comments (リクエスト), the URLs and
    /// videos viewers posted (URL), and the settings the plug-in copies to and from Setting (設定;
    /// 適用 is button12). ツール > URLテスト runs the clipboard text through the same analysis as a comment.
    /// </summary>
    public class FrmSetting : Form
    {
        /// <summary>
        /// Public and set from outside; AddList uses _host on a pool thread, so it must be set
        /// before an owner reply can be posted.
        /// </summary>
        public Setting _setting;
        public IPluginHost _host;

        /// <summary>
        /// NewList makes タイトル and URL 200 wide and the other columns 70; the row values in AddList
        /// and AddUrl follow these column orders.
        /// </summary>
        public readonly ListView requestList = NewList("No", "部屋", "動画ID", "タイトル", "時間", "リクエスト者");
        public readonly ListView urlList = NewList("No", "部屋", "URL", "タイトル", "名前");
        public readonly CheckBox allowRequestBox = new CheckBox { Text = "リクエストを受け付ける", Dock = DockStyle.Top };
        public readonly Button button12 = new Button { Text = "適用", AutoSize = true };
        public readonly ToolStripMenuItem uRLテストToolStripMenuItem = new ToolStripMenuItem("URLテスト(クリップボード)");

        public readonly CheckBox Use1GetNotify = NewCheck("1Getを運営コメントで祝う");
        public readonly TextBox Use1GetNotifyTemplate = NewText();
        public readonly CheckBox UseFirstNotify = NewCheck("初コメントに挨拶する");
        public readonly TextBox UseFirstNotifyTemplate = NewText();
        public readonly TextBox UseFirstNotifyTemplateNoName = NewText();
        public readonly CheckBox NameWait = NewCheck("名前の取得を待つ");
        public readonly CheckBox ExcluedAutoNameed = NewCheck("自動取得した名前は使わない");
        public readonly CheckBox ExcluedProfileNameed = NewCheck("プロフィールの名前は使わない");
        /// <summary>
        /// NewNumber sets only Maximum, so with NumericUpDown's default minimum of 0 and no
        /// decimals this takes 0 to 60000.
        /// </summary>
        public readonly NumericUpDown responseDelay = NewNumber(60000);
        public readonly TextBox AssistantName = NewText();
        public readonly CheckBox UseURLTitleGetter = NewCheck("URLのタイトルを取得する");
        public readonly TextBox UseURLTitleGetterTemplate = NewText();
        public readonly CheckBox showRedirectUrl = NewCheck("短縮URLの転送先を表示する");
        public readonly CheckBox UseMovieTitleGetter = NewCheck("動画のタイトルを取得する");
        public readonly TextBox UseMovieTitleGetteTemplate = NewText();
        public readonly CheckBox UseMovieTitleClient = NewCheck("動画のタイトルをコメント欄に表示する");
        public readonly TextBox UseMovieTitleClientTemplate = NewText();
        public readonly CheckBox chatprepare = NewCheck("/prepare でも表示する");
        public readonly CheckBox chatplay = NewCheck("/play でも表示する");
        public readonly CheckBox learnMode = NewCheck("放送者でなくてもリクエストに入れる");
        public readonly CheckBox AcceptRequest = NewCheck("リクエストに返答する");
        public readonly TextBox AcceptRequestTemplate = NewText();
        public readonly TextBox AcceptRequestCmd = NewText();
        public readonly TextBox movieInfoTemplate = NewText();
        /// <summary>
        /// These three take whole numbers from 0 to 600.
        /// </summary>
        public readonly NumericUpDown moviePlusSec = NewNumber(600);
        public readonly NumericUpDown startPlayDely = NewNumber(600);
        public readonly NumericUpDown prepareDelay = NewNumber(600);
        public readonly CheckBox UseTwitter = NewCheck("ツイートする");

        public FrmSetting()
        {
            Text = "簡易リクエスタ";
            var menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem("ツール(&T)", null, uRLテストToolStripMenuItem));
            // Two columns, with Row adding a label and then a control, so each call fills one
            // line; a null label still adds an empty Label to keep the pairs aligned.
            var settings = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            Row(settings, null, Use1GetNotify);
            Row(settings, "1Getの文", Use1GetNotifyTemplate);
            Row(settings, null, UseFirstNotify);
            Row(settings, "挨拶の文", UseFirstNotifyTemplate);
            Row(settings, "名前のない挨拶", UseFirstNotifyTemplateNoName);
            Row(settings, null, NameWait);
            Row(settings, null, ExcluedAutoNameed);
            Row(settings, null, ExcluedProfileNameed);
            Row(settings, "返答の遅れ(ミリ秒)", responseDelay);
            Row(settings, "運営コメントの名前", AssistantName);
            Row(settings, null, UseMovieTitleClient);
            Row(settings, "コメント欄の文", UseMovieTitleClientTemplate);
            Row(settings, null, chatprepare);
            Row(settings, null, chatplay);
            Row(settings, null, UseMovieTitleGetter);
            Row(settings, "動画タイトルの文", UseMovieTitleGetteTemplate);
            Row(settings, null, UseURLTitleGetter);
            Row(settings, "URLタイトルの文", UseURLTitleGetterTemplate);
            Row(settings, null, showRedirectUrl);
            Row(settings, null, learnMode);
            Row(settings, null, AcceptRequest);
            Row(settings, "返答の文", AcceptRequestTemplate);
            Row(settings, "返答のコマンド", AcceptRequestCmd);
            Row(settings, "動画情報の文", movieInfoTemplate);
            Row(settings, "動画の余白(秒)", moviePlusSec);
            Row(settings, "再生までの待ち(秒)", startPlayDely);
            Row(settings, "準備の待ち(秒)", prepareDelay);
            Row(settings, null, UseTwitter);
            Row(settings, null, button12);

            var tabs = new TabControl { Dock = DockStyle.Fill };
            var requests = new TabPage("リクエスト");
            requests.Controls.Add(requestList);
            // Docking runs from the last-added control, so the Top check box is placed first and
            // the list fills what remains below it.
            requests.Controls.Add(allowRequestBox);
            tabs.TabPages.Add(requests);
            var urls = new TabPage("URL");
            urls.Controls.Add(urlList);
            tabs.TabPages.Add(urls);
            var page = new TabPage("設定");
            page.Controls.Add(settings);
            tabs.TabPages.Add(page);
            Controls.Add(tabs);
            // The menu is added last so that it docks at the top first, and the tabs fill the rest
            // of the form.
            Controls.Add(menu);
            MainMenuStrip = menu;
            // Comments are added from pool threads: the handle must exist before the window is first shown.
            CreateHandle();
        }

        /// <summary>Whether comments are taken into the lists; opening the window turns it on.</summary>
        public bool AllowRequest
        {
            get { return allowRequestBox.Checked; }
            set { allowRequestBox.Checked = value; }
        }

        /// <summary>The template with $no, $nickname, $videoid, $title, $length, $mylist, $comment and $view of the video filled in.</summary>
        public string makeMovieTitleMsg(string template, MovieInfoCnf mc)
        {
            // A null template becomes empty and a null requester name becomes empty; for example
            // "$no: $title" with req_no 3 and title "abc" gives "3: abc".
            return (template ?? "").Replace("$no", mc.req_no.ToString()).Replace("$nickname", mc.req_username ?? "")
                .Replace("$videoid", mc.video_id).Replace("$title", mc.title).Replace("$length", mc.length)
                .Replace("$mylist", mc.mylist.ToString()).Replace("$comment", mc.comment.ToString()).Replace("$view", mc.view.ToString());
        }

        /// <summary>Adds a requested video to the request list; with 返答する the caster thanks the viewer in an owner comment.</summary>
        public void AddList(broadcast cast, MovieInfoCnf mc)
        {
            // Accepting returns false both when requests are off and when it has reposted this
            // same call to the UI thread, so the rest only runs on the window's thread.
            if (!Accepting(() => AddList(cast, mc))) return;
            // The item's Tag keeps the MovieInfoCnf; if there is no requester name, the last
            // column shows the user id.
            requestList.Items.Add(new ListViewItem(new[] { mc.req_no.ToString(), mc.req_sheet, mc.video_id, mc.title, mc.length, mc.req_username ?? mc.req_userid }) { Tag = mc });
            // A reply is only posted on a broadcast one owns (is_owner 1); the message is built
            // before queueing, and the post runs on a pool thread so the window does not wait on
            // it.
            if (AcceptRequest.Checked && cast != null && cast.is_owner == 1)
            {
                string msg = makeMovieTitleMsg(AcceptRequestTemplate.Text, mc);
                System.Threading.ThreadPool.QueueUserWorkItem(o => _host.PostOwnerComment(cast.liveid, msg, AcceptRequestCmd.Text, AssistantName.Text));
            }
        }

        /// <summary>Adds a URL (or the page of a video) a viewer posted to the URL list.</summary>
        public void AddUrl(ReceiveChatEventArgs e, string url, MovieInfoCnf mc)
        {
            if (!Accepting(() => AddUrl(e, url, mc))) return;
            var c = e.Chat;
            // The character name is preferred, and the user id is used when there is no user info
            // or the name is empty.
            string name = c.userinfo != null && !string.IsNullOrEmpty(c.userinfo.CharaName) ? c.userinfo.CharaName : c.UserId;
            // For a video, the room and title come from the video info; for a plain URL, the room
            // is the chat's standing and the title is empty, and the Tag keeps the URL.
            urlList.Items.Add(new ListViewItem(new[] { c.No.ToString(), mc != null ? mc.req_sheet : c.standing, url, mc != null ? mc.title : "", name }) { Tag = url });
        }

        /// <summary>False when requests are off; from another thread the add is handed to the window's thread.</summary>
        private bool Accepting(MethodInvoker add)
        {
            // The reposted call passes through here again on the UI thread, so the window being
            // closed or the switch being turned off in between still drops it.
            if (IsDisposed || !AllowRequest) return false;
            if (!InvokeRequired) return true;
            // BeginInvoke does not wait, so the calling thread goes on at once; it needs the
            // handle created in the constructor.
            BeginInvoke(add);
            return false;
        }

        private static ListView NewList(params string[] columns)
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            // Columns are matched by their header text, so any other header gets the narrow width
            // of 70.
            foreach (var c in columns) list.Columns.Add(c, c == "タイトル" || c == "URL" ? 200 : 70);
            return list;
        }

        private static CheckBox NewCheck(string text) { return new CheckBox { Text = text, AutoSize = true }; }
        private static TextBox NewText() { return new TextBox { Width = 320 }; }
        private static NumericUpDown NewNumber(int max) { return new NumericUpDown { Maximum = max }; }

        private static void Row(TableLayoutPanel table, string label, Control control)
        {
            // A Left anchor keeps the label at the left of its cell next to its control.
            table.Controls.Add(label == null ? new Label() : new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }
    }
}
