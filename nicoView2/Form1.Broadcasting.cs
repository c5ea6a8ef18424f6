/*
 * Handles the broadcasting side of the main form: requesting new live slots, reacting when one
 * starts, timing owner notices and extensions during a live, and running the log viewer and data
 * manager windows. startBroadcast checks the Setting values and builds a BroadcastProfile for
 * wakumng. wakumng reports back through wakumng_statusMessage and wakumng_castStart, which
 * connects to the new live and opens it. NotifyProc is fed the elapsed time of the current cast
 * and decides, once per minute of each 30-minute slot, which notices, countdowns, extensions or
 * next-slot requests to issue. The log viewer and data manager are single-instance child windows
 * that save their bounds into Setting when closed and are rebuilt on the next open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Drawing;
using System.Net;
using nicoView2.cls;
using System.Threading;
using System.Threading.Tasks;
using GartaRex;
using System.Data.SQLite;
using nicoView2.data;
using valrodexPlugin2;
using System.Web;
using Trinet.Core.IO.Ntfs;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;

namespace nicoView2
{
    public partial class Form1 : Form, IPluginHost, ICommnetAgent
    {
        // 生放送開始イベント
        private void startBroadcast(bool first = false, BroadcastProfile p = null, GartaRex.AccountManage.AccountList_user user = null)
        {
            // Every check below returns before wakumng is called, so a slot request is never made
            // with a partial profile; the order decides which single status message the user sees
            // when several settings are missing.
            if (!IsNetworkAvailable)
            {
                ShowFaitalMessage("ネットワークが有効じゃないのでこの処理はできません。");
                return;
            }
            BroadcastProfile profile = new BroadcastProfile();

            if (string.IsNullOrEmpty(Setting.waku_tags_main))
            {
                ShowStatusMessage("カテゴリーを選択してください");
                return;
            }

            if (string.IsNullOrEmpty(Setting.waku_cast_title))
            {
                ShowStatusMessage("タイトルがないです");
                return;
            }

            // The title is checked before "$count" is replaced, so the limit applies to the
            // template text, not the final title.
            if (Setting.waku_cast_title.Length > 100)
            {
                ShowStatusMessage("タイトルは100文字以内");
                return;
            }

            if (string.IsNullOrEmpty(Setting.waku_description))
            {
                ShowStatusMessage("詳細がないです");
                return;
            }
            // Description is capped at 1000 characters, checked only after the empty check above,
            // so an empty description reports the missing-text message rather than the length one.
            if (Setting.waku_description.Length > 1000)
            {
                ShowStatusMessage("詳細は1000文字いないです");
                return;
            }

            if (string.IsNullOrWhiteSpace(Setting.waku_default_community))
            {
                ShowStatusMessage("コミュニティが入力されていません");
                return;
            }


            // 枠取り依頼セッティングの部分
            profile.community_only = Setting.waku_community_only;
            profile.default_community = Setting.waku_default_community;

            // The optional categories are copied element by element into a new array of the same
            // length, so later edits to Setting's array do not reach the profile; when the setting
            // is null the profile's field is left as the new profile has it.
            if (Setting.waku_tags_optionalCategories != null)
            {
                profile.optionalCategories = new string[Setting.waku_tags_optionalCategories.Length];
                int index = 0;
                foreach (string catecode in Setting.waku_tags_optionalCategories)
                {
                    profile.optionalCategories[index] = catecode;
                    index++;
                }
            }

            profile.timeshift_enabled = Setting.waku_timeshift_enabled;
            profile.twitter_disabled = Setting.waku_twitter_enabled;
            profile.input_twitter_tag = Setting.waku_input_twitter_tag;
            profile.ad_enable = Setting.waku_ad_enable;
            profile.isAutoCommentFilterEnabled = Setting.isAutoCommentFilterEnabled;

            profile.isQuotable = Setting.waku_isQuotable;
            //枠取り依頼設定の部分ここまで

            StringBuilder sb = new StringBuilder(Setting.waku_cast_title);
            // Ver1.0.0.9 "$count"を追加
            if (Setting.waku_selindex != -1)
            {
                // waku_selindex selects which saved slot entry is counted; the returned count
                // replaces every "$count", e.g. title "Live $count" with count 12 becomes "Live
                // 12". With no selection (-1) the token is removed, giving "Live ".
                int count = wakumng.getNewCastingCount(this.ApplicationDataFolder, "wakutori", Setting.waku_selindex);
                sb.Replace("$count", count.ToString());
            }
            else
            {
                sb.Replace("$count", "");
            }


            profile.title = sb.ToString();
            profile.Description = Setting.waku_description;

            profile.tag = Setting.waku_tags_main;
            profile.livetaglockall = Setting.waku_tags_lock;

            // high_quality is always set to true here, whatever the settings say; only max_quality
            // comes from Setting.
            profile.high_quality = true;
            profile.max_quality = Setting.waku_max_quality;


            // A first request follows the user's no-reuse setting, and only then are the live tags
            // copied from the given profile p; automatic follow-up requests (first == false, as
            // from NotifyProc) always reuse and ignore p.
            if (first)
            {
                wakumng.reuse = !Setting.waku_NoReUse;
                if (Setting.waku_NoReUse)
                {
                    if (p != null)
                    {
                        // The fresh profile's tag list is cleared before p's tags are added, so it
                        // holds exactly p's tags.
                        profile.livetag.Clear();
                        profile.livetag.AddRange(p.livetag);
                    }
                }
            }
            else
            {
                wakumng.reuse = true;
            }

            // waku_autocast_kupa and the optional account are passed straight through; the account
            // chosen here is the one the follow-up request in NotifyProc passes back as
            // cast.accountList_User.
            wakumng.StartBroadcast(profile, Setting.waku_autocast_kupa, user);
        }

        /// <summary>
        /// Status messages from wakumng may arrive on a worker thread; this handler moves them to
        /// the UI thread before touching any control.
        /// </summary>
        private void wakumng_statusMessage(object sender, StatusMessageEventArgs e)
        {
            if (this.InvokeRequired)
            {

                try
                {
                    // Speech is queued on the calling thread before marshalling, and the
                    // re-entered call takes the UI branch below, so e.talk is acted on once and
                    // only in this off-thread path.
                    if (e.talk == true)
                    {
                        this.AddTalk(e.Message);
                    }
                    // Invoke runs this same handler again on the UI thread, where InvokeRequired
                    // is false and the message is shown; any failure of the call, such as a closed
                    // form, is swallowed.
                    this.Invoke(new wakumng_statusMessageDelegate(wakumng_statusMessage), sender, e);
                }
                catch 
                {
                }
                return;
            }

            // err decides between the fatal-message display and the ordinary status line.
            if (e.err == true)
            {
                ShowFaitalMessage(e.Message);
            }
            else
            {
                ShowStatusMessage(e.Message);
            }

        }

        /// <summary>
        /// Runs when wakumng reports a started live: it points viewers of the current live to the
        /// new one, connects the comment connection, and opens the live for viewing.
        /// </summary>
        private async void wakumng_castStart(object sender, CastEventArgs e)
        {
            var cast = CurrentCast;
            // The "next slot" owner comment is only posted when a live is already shown and its id
            // differs from the new one, so restarting the same live posts nothing; a failed post
            // does not stop the connection below.
            if (cast != null && cast.liveid != e.Liveid)
            {
                try
                {
                    this.PostOwnerComment(cast.liveid, string.Format(MsgSetting.message_NextWaku, e.Liveid), "", "");
                }
                catch
                {

                }
            }

            Utility.printDebug("wakumng_castStart");
            // An account carried by the event is used directly; otherwise, with no default user,
            // the account picker is shown and connectLive is passed as its callback, and with a
            // default user GetAccount("") supplies it.
            if (e.user != null)
            {
                connectionTable.connectLive(e.Liveid, e.user);
            }
            else
            {
                if(string.IsNullOrWhiteSpace(accountManage.accountList.default_user)){
                    accountManage.SelectAccount(this, e.Liveid, connectionTable.connectLive);
                }
                else
                {
                    connectionTable.connectLive(e.Liveid, accountManage.GetAccount(""));
                }
            }

            // Ver0.9.9.80
            if (Setting.nicolive_play && nicolovelistenerplugin.IsAlive)
            {
                ShowStatusMessage("放送を開きます: " + e.Liveid);
            }
            else
            {
                var info = e.user == null ? null : e.user.cookieSourceInfo;
                OpenLink(Const.nicoVideoUrl + "/watch/" + e.Liveid, info == null ? null : info.browserName, info == null ? null : info.profileId);
            }
 
            return;
        }

        /// <summary>
        /// Fetches the player status of the given live without waiting on any other step, and when
        /// automatic extension is off adds a local warning chat line tied to that broadcast before
        /// returning it.
        /// </summary>
        private async Task<broadcast> castStart(string lid)
        {
            broadcast result = await Utility.GetPlayerStatus(lid, false);
            if (Setting.AutoExtend_use == false)
            {
                AddChat(new chat(0, "自動延長が無効です。注意してください。", result));
            }
            return result;
        }

        /// <summary>
        /// Sends data as an HTTP PUT form body with the given cookies and referer and returns the
        /// response body as text; used for calls that need a PUT rather than a POST.
        /// </summary>
        private string putData(string url, string data, Encoding encoding, string cookies, string referer)
        {
            if (data == null) data = "";
            // The request body is always encoded as UTF-8; the encoding argument is used only to
            // decode the response, in both the success and error paths.
            byte[] dataBuffer = System.Text.Encoding.UTF8.GetBytes(data);
            HttpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "PUT";
                // Timeout is set to int.MaxValue milliseconds, so the call waits on the server
                // until it answers or the connection fails.
                webRequest.Timeout = int.MaxValue;
                webRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the byte count of the UTF-8 body, not the character count of
                // data; a null data becomes an empty string and sends length 0.
                webRequest.ContentLength = dataBuffer.Length;
                webRequest.Headers[HttpRequestHeader.Cookie] = cookies;
                webRequest.Referer = referer;
                using (var stream = webRequest.GetRequestStream())
                {
                    stream.Write(dataBuffer, 0, dataBuffer.Length);
                }

                //レスポンス
                try
                {
                    response = (HttpWebResponse)webRequest.GetResponse();
                    reader = new StreamReader(response.GetResponseStream(), encoding);
                    return reader.ReadToEnd();
                }
                catch (WebException ex)
                {
                    // When the server answered with an error status, only the first line of its
                    // body becomes the message of the new exception, with the WebException kept as
                    // the inner exception; failures without any response are rethrown unchanged.
                    if (ex.Response != null)
                    {
                        response = (HttpWebResponse)ex.Response;
                        reader = new StreamReader(response.GetResponseStream(), encoding);
                        throw new Exception(reader.ReadLine(), ex);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Both success and error paths leave the response and reader for this block to
                // close, including when an exception is propagating.
                if (response != null) response.Close();
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// Opens the data management window only when none is open; the datafrm field is cleared in
        /// its closing handler, so a later click builds a fresh window with current colours and
        /// settings.
        /// </summary>
        private void データ管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (datafrm == null)
            {
                datafrm = new nicoView2.sub.datamanage(userDAO);
                // Vacuum is offered only while _pluginsLoaded is false.
                datafrm.VaccumEnable = !_pluginsLoaded;
                datafrm.BackColor = this.BackColor;
                datafrm.ForeColor = this.ForeColor;
                datafrm.BorderColor = this.myForm.BorderColor;
                datafrm.newStyle = this.myForm.newStyle;
                datafrm.Icon = this.Icon;
                // Both handlers attached here are detached in datafrm_FormClosing, so the closed
                // window keeps no references back to this form.
                datafrm.FormClosing += new FormClosingEventHandler(datafrm_FormClosing);
                datafrm.eOpenLive += this.Logviewfrm2_eOpenLive;
                datafrm.setting = Setting;
                // A kept location takes effect only with a manual start position.
                if (Setting.datamanage_location != Point.Empty) { datafrm.StartPosition = FormStartPosition.Manual; datafrm.Location = Setting.datamanage_location; }
                // Size.Empty means no size has been saved yet, so the designer size is kept.
                if (Setting.datamanage_size != Size.Empty) datafrm.Size = Setting.datamanage_size;
                datafrm.Show(this);
            }
        }

        private void datafrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Location and size are saved only in the Normal state, so closing while minimized
                // or maximized keeps the last normal bounds for the next open.
                if (datafrm.WindowState == FormWindowState.Normal)
                {
                    Setting.datamanage_location = datafrm.Location;
                    Setting.datamanage_size = datafrm.Size;
                }
                datafrm.FormClosing -= new FormClosingEventHandler(datafrm_FormClosing);
                datafrm.eOpenLive -= this.Logviewfrm2_eOpenLive;

                // Clearing the field is what lets the menu handler create the window again; any
                // error here is swallowed, so the field may stay set if an earlier step throws.
                datafrm = null;
            }
            catch { }
        }

        private void ログ表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DispLogview2();
        }

        /// <summary>
        /// Builds the log viewer only when none exists, wires its delete, open and close events and
        /// its list selection, fills it with the last seven days of lives, then restores any saved
        /// position and size before showing it.
        /// </summary>
        private void DispLogview2()
        {

            if (Logviewfrm2 == null)
            {
                Logviewfrm2 = new nicoView2.sub.Logviewer2(Setting, this);
                Logviewfrm2.BackColor = this.BackColor;
                Logviewfrm2.ForeColor = this.ForeColor;
                Logviewfrm2.Icon = this.Icon;

                Logviewfrm2.eDeleteCommunity += new EventHandler<nicoView2.sub.LogViewEventArgs2>(Logviewfrm2_eDeleteCommunity);
                Logviewfrm2.eDeleteLive += new EventHandler<nicoView2.sub.LogViewEventArgs2>(Logviewfrm2_eDeleteLive);
                Logviewfrm2.eFormClosing += new EventHandler(Logviewfrm2_eFormClosing);
                Logviewfrm2.eOpenLive += new EventHandler<nicoView2.sub.LogViewEventArgs2>(Logviewfrm2_eOpenLive);

                Logviewfrm2.listBox2.SelectedIndexChanged += new EventHandler(listBox2_SelectedIndexChanged);

                // Data is loaded before Show so the window first appears with its lists filled.
                LoadLogData2();
                if (Setting.logview_location != Point.Empty) { Logviewfrm2.StartPosition = FormStartPosition.Manual; Logviewfrm2.Location = Setting.logview_location; }
                if (Setting.logview_size != Size.Empty) Logviewfrm2.Size = Setting.logview_size;
                Logviewfrm2.Show(this);
            }
        }

        /// <summary>
        /// Reloads the lives and their communities for the period of the selected list item; -1
        /// means nothing is selected, which also happens while the list is being cleared.
        /// </summary>
        void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Logviewfrm2.listBox2.SelectedIndex == -1)
            {
                return;
            }
            nicoView2.sub.LogListItem item = (nicoView2.sub.LogListItem)Logviewfrm2.listBox2.Items[Logviewfrm2.listBox2.SelectedIndex];
            try
            {
                // Any exception from the database read is treated as corruption; the user is asked
                // before InitializeDb deletes and recreates the database file.
                var liveInfos = data.clsDatabase.GetLiveInfos2(item.startDate, item.endDate);
                var communityInfos = userDAO.GetCommunityInfos2(liveInfos);
                Logviewfrm2.SetLogInfo(liveInfos, communityInfos);
            }
            catch
            {
                if (System.Windows.Forms.MessageBox.Show("データベースが破損しています。データベースの初期化を行ってもよろしいですか？", "データベース破損", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    InitializeDb();
                }
            }
        }

        private void LoadLogData2()
        {
            try
            {
                // The default view covers now minus seven days up to now, both converted to Unix
                // time as GetLiveInfos2 takes them.
                var liveInfos = data.clsDatabase.GetLiveInfos2(Utility.DateTimeToUnixTime(DateTime.Now.AddDays(-7)), Utility.DateTimeToUnixTime(DateTime.Now));
                var communityInfos = userDAO.GetCommunityInfos2(liveInfos);
                Logviewfrm2.SetLogInfo(liveInfos, communityInfos);
            }
            catch
            {
                if (System.Windows.Forms.MessageBox.Show("データベースが破損しています。データベースの初期化を行ってもよろしいですか？", "データベース破損", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    InitializeDb();
                }
            }
        }

        /// <summary>
        /// Resets the log database: the connection is finalized first so the file is not held open,
        /// the file delete ignores errors such as a missing file, and Initialize then creates a new
        /// empty database.
        /// </summary>
        private void InitializeDb()
        {
            data.clsDatabase._Finalize();
            try
            {
                File.Delete(data.clsDatabase.DBpath());
            }
            catch { }
            data.clsDatabase.Initialize();
        }

        /// <summary>
        /// Opens a logged live from either child window; nothing happens when the live is not in
        /// the database.
        /// </summary>
        private void Logviewfrm2_eOpenLive(object sender, nicoView2.sub.LogViewEventArgs2 e)
        {
            var r = data.clsDatabase.GetLiveInfo(e.TargetID, e.TargetThread);
            if (r == null) { return; }
            r.CommunityName = userDAO.GetCommunityName(r.CommunityId);
            // The loading work runs inside the progress window: listeners of the live's community
            // are loaded for the live's date first, then the live is connected.
            new running("ログよみこみ", "読み込み中。しばらくお待ちください。", Setting.progressPosition, ICON_banner).Show(this, () => {
                ulistfrm.userGrid1.loadUser(r.CommunityId, Utility.DateTimeToUnixTime(r.Date), true);

                if (IsNetworkAvailable == false)
                {
                    ShowFaitalMessage("ネットワーク経由でのログは表示できませんでした");
                }
                else
                {
                    // e.Live chooses how comments are obtained once connectLive succeeds: from the
                    // server when the record has a server and a non-zero port, otherwise from the
                    // database.
                    if (connectionTable.connectLive(r, e.Live) == true)
                    {
                        var cast = connectionTable.CurrentCast;
                        if (cast != null)
                        {
                            // The main grid is filtered to the newly current cast before any
                            // stored comments are added.
                            chatGridView1.SetFilter(cast, false);
                            if (e.Live == true && !string.IsNullOrEmpty(r.server) && r.port != 0)
                            {
                                ShowStatusMessage(cast.title + "の情報取得完了、サーバーから取得します");
                            }
                            else
                            {
                                //リストにコメントを表示する offlineフラグだからコメントをキューに入れず返すデータベースから持ってくる
                                ShowStatusMessage(cast.title + "の情報取得完了、コメントを読み込みます");
                                List<chat> chats = new List<chat>(data.clsDatabase.LoadChat(cast));
                                foreach (var chat in chats)
                                {
                                    // Each stored chat is marked as log data and processed with
                                    // the flag set to true before all of them are added to the
                                    // grid in a single AddRange.
                                    chat.cast.LogGetting = true;
                                    ProcessChat(chat, true);
                                }

                                chatGridView1.AddRange(chats.ToArray());
                            }
                        }//broadcast
                    }//conccncetion
                }//network enable
            });
            ShowStatusMessage("読み込み完了");
        }

        /// <summary>
        /// Mirrors datafrm_FormClosing: saves bounds only in the Normal state, detaches every
        /// handler wired in DispLogview2 including the list selection, and clears the field so the
        /// next request rebuilds the viewer.
        /// </summary>
        private void Logviewfrm2_eFormClosing(object sender, EventArgs e)
        {

            try
            {
                if (Logviewfrm2.WindowState == FormWindowState.Normal)
                {
                    Setting.logview_location = Logviewfrm2.Location;
                    Setting.logview_size = Logviewfrm2.Size;
                }
                Logviewfrm2.eDeleteCommunity -= new EventHandler<nicoView2.sub.LogViewEventArgs2>(Logviewfrm2_eDeleteCommunity);
                Logviewfrm2.eDeleteLive -= new EventHandler<nicoView2.sub.LogViewEventArgs2>(Logviewfrm2_eDeleteLive);
                Logviewfrm2.eFormClosing -= new EventHandler(Logviewfrm2_eFormClosing);
                Logviewfrm2.eOpenLive -= new EventHandler<nicoView2.sub.LogViewEventArgs2>(Logviewfrm2_eOpenLive);
                Logviewfrm2.listBox2.SelectedIndexChanged -= listBox2_SelectedIndexChanged;
                Logviewfrm2 = null;
            }
            catch { }


        }

        /// <summary>
        /// Only live entries are deleted here; when e.Live is false the progress window runs an
        /// empty action and nothing is removed.
        /// </summary>
        private void Logviewfrm2_eDeleteLive(object sender, nicoView2.sub.LogViewEventArgs2 e)
        {
            new running("ログよみこみ", "削除中。しばらくお待ちください。", Setting.progressPosition, ICON_banner).Show(this, () => {
                if (e.Live)
                {
                    data.clsDatabase.DeleteComment(e.TargetID, e.TargetThread);
                    // After deleting, the selection handler runs again through DoInvoke on the
                    // viewer, so the list for the selected period is reloaded; it is passed null
                    // event args, which it does not use.
                    Utility.DoInvoke(() => { listBox2_SelectedIndexChanged(this.Logviewfrm2, null); }, Logviewfrm2);
                }
            });
        }

        /// <summary>
        /// Opens the current live's watch page in the browser its account's cookies came from; with
        /// no current cast it does nothing, and any exception, such as an account without cookie
        /// details, becomes a status message.
        /// </summary>
        private void 番組ページを開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var cast = connectionTable.CurrentCast;
                if (cast == null)
                {
                    return;
                }

                OpenLink(Const.nicoVideoUrl+"/watch/" + cast.liveid, cast.accountList_User.cookieSourceInfo.browserName, cast.accountList_User.cookieSourceInfo.profileId);
            }
            catch (Exception ex)
            {
                ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        /// <summary>
        /// Toggles the listener list: hiding keeps its contents, while showing resets the list,
        /// moves the window to the top-left corner when it would be off screen, and then rebuilds
        /// it from the current chats.
        /// </summary>
        private void リスナーリストLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ulistfrm.Visible == true)
            {
                ulistfrm.Visible = false;
            }
            else
            {
                ulistfrm.userGrid1.resetList();
                ulistfrm.Show(this);
                if (!Utility.checkScreenPosition(ulistfrm))
                {
                    ulistfrm.Location = new Point(0, 0);
                }
                ulistfrm.userGrid1.DispUserList(this.Chats);
            }
        }

        /// <summary>
        /// Double-click on the nickname column does nothing, and a message holding a URL opens it;
        /// every other case falls through to the user action below.
        /// </summary>
        private void chatGridView1_DoubleClick(object sender, DoubleClickUserEventArgs e)
        {
            try
            {
                ChatGridView gridview = (ChatGridView)sender;

                switch (e.columnName)
                {
                    case "nickname_DataGridViewTextBoxColumn":
                        return;
                    case "Message_DataGridViewTextBoxColumn":
                        // HTML tags are removed before the URL search; when no URL is found, the
                        // break leads on to the user handling.
                        String link = Utility.getUrl(Utility._htmlTagRemover.Replace(e.msg.Message, ""));
                        if (link != null)
                        {
                            OpenLink(link, Setting.openBrowser_chatLink);
                            return;
                        }
                        break;
                }

                if (e.msg.userinfo != null)
                {
                    // With dblclickEdit on, the selected row's user is opened for editing;
                    // otherwise the double-click toggles that user's highlight colour.
                    if (Setting.dblclickEdit == true)
                    {
                        try{
                            var cast = gridview.GetSelectedChat();
                            if (cast == null || cast.userinfo == null )
                            {
                                ShowStatusMessage("ユーザ情報の変更は出来ません");
                                return;
                            }
                            else
                            {
                                ulistfrm.userGrid1.EditUserDialog(gridview, cast.userinfo , "");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ShowStatusMessage("エラー:" + ex.Message);
                        }
                    }
                    else
                    {
                        // Color.Transparent has ToArgb() equal to 0x00FFFFFF, which is the value
                        // parsed here (16777215), so a user with no highlight gets the next colour
                        // and a highlighted user is set back to Transparent.
                        if (e.msg.userinfo.backColor.ToArgb() == int.Parse("ffffff", System.Globalization.NumberStyles.AllowHexSpecifier))
                        {
                            e.msg.userinfo.backColor = Utility.GetNextColor();
                        }
                        else
                        {
                            e.msg.userinfo.backColor = Color.Transparent;
                        }
                    }

                    // Refresh redraws the grid so the new colour or edited values show at once.
                    gridview.Refresh();
                }
            }
            catch (Exception ex)
            {
                this.ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        private void 表示フォントToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid is found from the context menu that raised the item, so the same
                // handler serves every chat grid that shares this menu.
                ChatGridView gridview = (ChatGridView)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;

                using (var fd = new FontDialog())
                {
                    fd.Font = gridview.ChatFont;
                    fd.ShowEffects = true;
                    fd.ShowColor = false;
                    fd.ShowApply = false;
                    fd.ScriptsOnly = false;
                    fd.FixedPitchOnly = false;
                    fd.ScriptsOnly = false;
                    fd.AllowSimulations = true;
                    fd.AllowVectorFonts = true;

                    if (fd.ShowDialog(this) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // When fonts are not saved per view, or the grid is the master view, the
                    // chosen font becomes the shared chat font in Setting; otherwise only this
                    // grid changes.
                    if (Setting.savefont == false || gridview.masterView)
                    {
                        Setting.chat_font = fd.Font;
                        if (Setting.chat_font != null) gridview.ChatFont = Setting.chat_font;
                    }
                    else
                    {
                        gridview.ChatFont = fd.Font;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        /// <summary>
        /// Opens the user editor for the selected row of the grid the context menu was opened on,
        /// or shows a status message when the row has no user information.
        /// </summary>
        private void ユーザ編集ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ChatGridView gridview = (ChatGridView)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;
                var cast = gridview.GetSelectedChat();
                if (cast == null || cast.userinfo == null)
                {
                    ShowStatusMessage("ユーザ情報の変更は出来ません");
                }
                else
                {
                    ulistfrm.userGrid1.EditUserDialog(gridview, cast.userinfo, "");
                }
            }
            catch (Exception ex)
            {
                this.ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        /// <summary>
        /// Copies the selected cell of the grid the menu was opened on; an empty selection leaves
        /// the clipboard as it was.
        /// </summary>
        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ChatGridView gridview = (ChatGridView)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;
                var builder = new StringBuilder(gridview.GetSelectCellText());
                if (builder.Length == 0)
                {
                    ShowStatusMessage("空欄なので、クリップボードの内容は操作前と同じです");
                    return;
                }
                var colname = gridview.GetSelectCellColName();
                if (colname != null)
                {
                    // For this column the user id of the selected chat is copied instead of the
                    // cell text; a blank id copies nothing.
                    if(colname == "PlanName_dataGridViewTextBox")
                    {
                        var chat = gridview.GetSelectedChat();
                        if(string.IsNullOrWhiteSpace(chat.UserId) ){
                            return;
                        }
                        Clipboard.SetText(chat.UserId);
                    }
                    else
                    {
                        if ( !string.IsNullOrWhiteSpace(builder.ToString()) && builder.ToString().Contains("\n"))
                        {
                            // Line endings are first folded to "\n" and then expanded, so mixed
                            // endings become CRLF without doubled carriage returns: "a\r\nb\nc"
                            // becomes "a\nb\nc" and then "a\r\nb\r\nc".
                            builder.Replace(Environment.NewLine, "\n");
                            builder.Replace("\n", Environment.NewLine);
                        }
                        Clipboard.SetText(builder.ToString());
                    }
                }
                else
                {
                    // Same line-ending step as above, for cells with no column name.
                    if (!string.IsNullOrWhiteSpace(builder.ToString()) && builder.ToString().Contains("\n"))
                    {
                        builder.Replace(Environment.NewLine, "\n");
                        builder.Replace("\n", Environment.NewLine);
                    }
                    Clipboard.SetText(builder.ToString());
                }
            }
            catch (Exception ex)
            {
                this.ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        /// <summary>
        /// Puts the selected cell into edit mode so part of its text can be selected and copied by
        /// hand.
        /// </summary>
        private void 選んでコピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ChatGridView gridview = (ChatGridView)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;
                gridview.CellEdit();
            }
            catch (Exception ex)
            {
                this.ShowStatusMessage("エラー:" + ex.Message);
            }
        }

        /// <summary>
        /// Checks the community's ranking for the given broadcast, shows it in that broadcast's
        /// grid and, for the owner with the setting on, posts it as an owner comment; nothing is
        /// done without a network.
        /// </summary>
        void NotifyChikuwaProc(object state)
        {
            if (IsNetworkAvailable == false)
            {
                return;
            }
            var cast = ((broadcast)state);
            // While a log is being loaded, _chikuwacheck is set to the interval ago plus ten
            // seconds, e.g. with a 5-minute interval it becomes now minus 4 minutes 50 seconds.
            if (cast.LogGetting == true)
            {
                _chikuwacheck = DateTime.Now.AddMinutes(-Setting.chikuwa_interval).AddSeconds(10);
                return;
            }

            ChatGridView targetView = null;
            var info = new chikuwainfo(cast.default_community);
            // A broadcast shown in its own message window uses that window's grid found by control
            // name; otherwise the main grid is used, and a missing grid ends the check.
            if (cast.MessageFrm != null)
            {
                targetView = (ChatGridView)(cast.MessageFrm.Controls["chatGridView1"]);
            }
            else
            {
                targetView = chatGridView1;
            }
            if (targetView == null)
            {
                return;
            }

            // Both the info and the rank displays are cleared before the check, so a failed or
            // zero-rank check leaves them empty.
            targetView.DispCastInfo("");
            targetView.DispChikuran(null);

            //公式　チャンネルは表示しない
            if (cast.provider_type.Equals(Const.provider_type_official) == false && Utility.ChikuwaChanCheck(info) && info.rank > 0)
            {
                if (cast.is_owner == 1)
                {
                    if (Setting.chikuwa_unei)
                    {
                        StringBuilder sb;
                        // Each "$" token of the template is replaced from info, e.g. "Rank $rank:
                        // $title" with rank 3 becomes "Rank 3: " followed by the title.
                        sb = new StringBuilder(Setting.chikuwa_template);
                        sb.Replace("$rank", info.rank.ToString());
                        sb.Replace("$liveId", info.liveId);
                        sb.Replace("$title", info.title);
                        sb.Replace("$caster", info.caster);
                        sb.Replace("$memberCount", info.memberCount.ToString());
                        sb.Replace("$activeCount", info.activeCount.ToString());
                        this.PostOwnerComment(sb.ToString(), "", Setting.assistName);
                    }
                }
                // The rank is shown for any broadcast that passed the check, whether or not a
                // comment was posted.
                targetView.DispChikuran(info);
            }
        }

        // Ver1.0.0.7
        async void NotifyProc(object state)
        {
            if (IsNetworkAvailable == false)
            {
                ShowFaitalMessage("ネットワークが有効では無いので、延長チェックができません");
                return;
            }
            NotifyState s = (NotifyState)state;

            var cast = s.cast;
            int dsptime = s.dsptime;

            // 6000 units are one minute here and INTERVAL is 30 of them; e.g. dsptime 1000000
            // gives term30 = 1000000 % 180000 = 100000 and keika30 = 100000 / 6000 = 16, so 30 -
            // 16 = 14 minutes remain in the slot.
            const int INTERVAL = 180000;
            int term30 = dsptime % INTERVAL;
            int keika30 = term30 / 6000;
            cast.nowtime = dsptime;

            // The semaphore lets only one call run the body at a time, so the notice timer and
            // cast.LastNotify are not updated by two calls at once; it is released in finally even
            // when an exception is caught.
            await _semaphore_NotifyProc.WaitAsync();
            try
            {
                // Notices are posted only when due and when more than 5 minutes of the slot remain
                // (keika30 below 25), which keeps them out of the countdown period.
                if (Setting.NoticeMessages_use == true && _Nextnotify < DateTime.Now && (30 - keika30) > 5)
                {
                    // The next notice time is set before the message is chosen, so a failed choice
                    // still waits a full NoticeMessages_term before retrying.
                    _Nextnotify = DateTime.Now.AddSeconds(Setting.NoticeMessages_term);

                    NoticeMessage n_msg = null;

                    if (Setting.NoticeMessages_multi == false)
                    {
                        // Single mode always posts the message at NoticeMessages_index.
                        n_msg = Setting.NoticeMessages[Setting.NoticeMessages_index];
                    }
                    else
                    {
                        {
                            var sel_Messages = Setting.NoticeMessages.Where(c => c.enable == true);

                            if (sel_Messages.Count() == 0)
                            {
                                ShowFaitalMessage("選択されている告知がありません");
                            }
                            else
                            {
                                // Multi mode cycles through the enabled notices: with 3 enabled
                                // and NoticeIndex 7, element 7 % 3 = 1 is posted and the index
                                // becomes 8.
                                n_msg = sel_Messages.ElementAt(NoticeIndex % sel_Messages.Count());
                                NoticeIndex++;
                            }
                        }
                    }

                    if (n_msg != null)
                    {
                        string message = NotifyMessageTemplate(cast, n_msg.message);
                        PostOwnerComment(message, n_msg.command, n_msg.name);
                    }
                }

                // 1分更新チェック
                if (cast.LastNotify != keika30)
                {
                    // Index i - 1 holds the switch for i minutes remaining, e.g. notify_min[2] is
                    // the 3-minute setting.
                    bool[] notify_min = new bool[5] { Setting.Owner_notify_1min, Setting.Owner_notify_2min, Setting.Owner_notify_3min, Setting.Owner_notify_4min, Setting.Owner_notify_5min };
                    Utility.printDebug("term30={0} keika30={1} {2}", term30, keika30, dsptime % 6000 / 100);

                    // 1分の処理変更によりキューに1分関係のみ	投げるように変更
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        OnPassed1Min(new ReceiveContentStatusEventArgs(cast));
                    });
                    // LastNotify is updated before the slower steps below, so a later call in the
                    // same minute skips this block even if a step below throws.
                    cast.LastNotify = keika30;
                    bool extended = false;

                    // 30分毎の処理
                    if (Setting.Owner_notify == true && keika30 == 0 && dsptime != 0 && dsptime > 30000)
                    {
                        PostOwnerComment("/cls", "");
                        ThreadPool.QueueUserWorkItem(delegate
                        {
                            OnPassed30Min(new ReceiveContentStatusEventArgs(cast));
                        });
                    }
                    if (30 - keika30 == 0 && cast.nicoCastPage != null && cast.nicoCastPage.user.accountType != "premium" && AutoNextCast == true && cast.is_owner == 1)
                    {
                        try
                        {
                            // The pool thread waits waku_Delay seconds and then calls
                            // startBroadcast(false, ...), so reuse is forced and the same account
                            // is passed back.
                            ThreadPool.QueueUserWorkItem(delegate(Object dummy)
                            {
                                ShowStatusMessage("次枠取得開始まで" + Setting.waku_Delay.ToString() + "秒お待ちください");
                                Thread.Sleep(Setting.waku_Delay * 1000);
                                try
                                {
                                    startBroadcast(false, null, cast.accountList_User);
                                }
                                catch (ValrodexException ex)
                                {
                                    ShowFaitalMessage(ex.Message);
                                }
                            });
                        }
                        catch (ValrodexException ae)
                        {
                            ShowFaitalMessage(ae.Message);
                        }
                    }
                    // 5分以下
                    if (30 - keika30 <= 5)
                    {
                        // end_time more than 15 minutes ahead of now is taken to mean the live was
                        // already extended, which changes the countdown text and skips automatic
                        // extension.
                        if (cast.end_time > GartaRex.Utility.DateTimeToUnixTime(DateTime.Now.AddMinutes(15)))
                        {
                            extended = true;
                        }

                        // && binds tighter than ||, so this reads: not extended, or extended with
                        // the extended notice on and its display not suppressed.
                        if (extended == false || extended == true && Setting.Owner_notify_extended == true && Setting.Owner_notify_NoDispExtend == false)
                        {
                            if (Setting.Owner_notify)
                            {
                                // The loop stops at the first match; e.g. keika30 27 leaves 3
                                // minutes, so the 3-minute message is posted only when
                                // notify_min[2] is set.
                                for (int i = 5; i > 0; i--)
                                {
                                    if (30 - keika30 == i && notify_min[i - 1] == true)
                                    {
                                        PostOwnerComment("/cls", "");
                                        StringBuilder sb = new StringBuilder();
                                        if (Setting.Owner_notify_extended == true && extended == true)
                                        {
                                            sb.Append(NotifyMessageTemplate(cast, Setting.Owner_notify_extended_template));
                                        }
                                        else
                                        {
                                            // "$time" is replaced with the remaining minutes
                                            // before the template's other tokens are filled by
                                            // NotifyMessageTemplate.
                                            sb.Append(NotifyMessageTemplate(cast, Setting.Owner_notify_Template.Replace("$time", i.ToString())));
                                        }
                                        if (Setting.Owner_notify_bouyomi == true)
                                        {
                                            AddTalk(sb.ToString());
                                        }
                                        // "/perm " is added after the speech text is queued, so it
                                        // is not spoken but is sent with the comment.
                                        if (Setting.Owner_notify_Template_perm == true)
                                        {
                                            sb.Insert(0, "/perm ");
                                        }
                                        // Ver0.9.9.27 184ではなく、アシストネームに変更
                                        PostOwnerComment(sb.ToString(), "nottalk", Setting.assistName);
                                        break;
                                    }
                                }
                            }
                            // Ver1.0.0.2-a 終了処理を延長チェックと分けました。INTERVAL30分
                            if (30 - keika30 == 1 && Setting.DispInfoLast1Min == true)
                            {
                                Last1NotifyQueue(cast);
                            }

                        }


                        // Ver1.0.0.2-a 終了処理を延長チェックと分けました。INTERVAL30分
                        if (Setting.AutoExtend_use == true && extended == false && isExtendable(cast))
                        {
                            Utility.printDebug("延長");
                            if (CanFreeExtend(cast.liveid))
                            {
                                PostOwnerComment("/cls", "");
                                string message = "";
                                // 枠延長
                                OAuth2.NiconamaExtension result = await OAuth2.FreeExtend(this, cast.liveid, cast.accountList_User, 30);

                                if (result != null)
                                {
                                    if (result.meta.status == "200")
                                    {
                                        Utility.printDebug("延長 {0}", result.data.endTime);
                                        message = Setting.AutoExtend_OK;
                                        ThreadPool.QueueUserWorkItem(delegate
                                        {
                                            OnSuccessExtend(new ReceiveContentStatusEventArgs(cast));
                                        });
                                        extended = true;
                                    }
                                    else
                                    {
                                        message = Setting.AutoExtend_NG;
                                    }
                                }
                                else
                                {
                                    message = Setting.AutoExtend_NG;
                                }

                                // OK and NG messages share this gate, so turning on
                                // AutoExtend_OK_Disable hides both the comment and the voice for
                                // either outcome.
                                if (Setting.AutoExtend_Notify && !Setting.AutoExtend_OK_Disable)
                                {
                                    if (Setting.AutoExtend_NotifyVoice == true)
                                    {
                                        ThreadPool.QueueUserWorkItem(delegate
                                        {
                                            OnVoiceTalk(new VoiceTalkEventArgs(message));
                                        });
                                    }
                                    PostOwnerComment(message, "nottalk", Setting.assistName);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With more than five minutes left, a warning is raised when
                        // checkCanExtend(cast, 7) passes, except for the test community.
                        if (Setting.AutoExtend_use == true && !cast.default_community.Equals(Const.TESTCommunity))
                        {
                            {
                                Utility.printDebug("延長チェック");
                                if (checkCanExtend(cast, 7))
                                {
                                    string message = MsgSetting.message_extend_alert;
                                    ShowStatusMessage(message);

                                    if (Setting.AutoExtend_NotifyVoice == true)
                                    {
                                        ThreadPool.QueueUserWorkItem(delegate
                                        {
                                            OnVoiceTalk(new VoiceTalkEventArgs(message));
                                        });
                                    }


                                }
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step are only written to the debug output; the finally still
                // releases the semaphore.
                Utility.printDebug(ex.Message);
            }
            finally
            {
                _semaphore_NotifyProc.Release();
            }
        }
    }
}
