using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using GartaRex;
using valrodexPlugin2;

namespace nicoView2
{
    /// <summary>
    /// The plug-in host side of the main window: IPluginHost and ICommnetAgent, which plug-ins,
    /// the sub-windows and the remote hand-off use to read the state of the window and the
    /// broadcasts, to post comments and to receive the events of the broadcasts.
    /// </summary>
    public partial class Form1
    {
        #region ICommnetAgent events

        public event EventHandler Initialized;
        public event EventHandler PluginDispose;
        public event EventHandler<ReceiveOpenBrowserEventArgs> OpenBrowser;
        public event EventHandler<ReceiveChatEventArgs> ReceiveChat;
        public event EventHandler<ReceiveChatEventArgs> ReceiveChat1;
        public event EventHandler<VoiceTalkEventArgs> VoiceTalk;
        public event EventHandler<CommuninyInfoEventArgs> AlertConfig;
        public event EventHandler<ReceiveContentStatusEventArgs> ConnectedServer;
        public event EventHandler<ReceiveContentStatusEventArgs> SuccessExtend;
        public event EventHandler<ReceiveContentStatusEventArgs> Extended;
        public event EventHandler<ReceiveContentStatusEventArgs> Passed30Min;
        public event EventHandler<ReceiveContentStatusEventArgs> Passed1Min;
        public event EventHandler<ReceiveContentStatusEventArgs> ReceiveContentStatus;
        public event EventHandler<ChatResultReceivedEventArgs> ChatResultReceived;
        public event EventHandler<VoiceTalkEventArgs> TwitterTalk;
        public event EventHandler<HeartBeatEventArgs> HeartBeat;

        /// <summary>
        /// Calls the handlers of a plug-in event; a handler that throws is reported and does not
        /// stop the others or the caller.
        /// </summary>
        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler == null) return;
            foreach (EventHandler<T> h in handler.GetInvocationList())
            {
                try
                {
                    h(this, e);
                }
                catch (Exception ex)
                {
                    Utility.printDebug("plugin event {0}: {1}", typeof(T).Name, ex.Message);
                }
            }
        }

        protected void OnReceiveContentStatus(ReceiveContentStatusEventArgs e) { Raise(ReceiveContentStatus, e); }
        protected void OnPassed1Min(ReceiveContentStatusEventArgs e) { Raise(Passed1Min, e); }
        protected void OnPassed30Min(ReceiveContentStatusEventArgs e) { Raise(Passed30Min, e); }
        protected void OnConnectedServer(ReceiveContentStatusEventArgs e) { Raise(ConnectedServer, e); }
        protected void OnExtended(ReceiveContentStatusEventArgs e)
        {
            Raise(Extended, e);
            _ext_tools.Fire(c => c.OnExtended, e.Status, null);
        }
        protected void OnSuccessExtend(ReceiveContentStatusEventArgs e)
        {
            Raise(SuccessExtend, e);
            _ext_tools.Fire(c => c.OnExtended, e.Status, null);
        }
        protected void OnReceiveChat(ReceiveChatEventArgs e) { Raise(ReceiveChat, e); }
        protected void OnReceiveChat1(ReceiveChatEventArgs e) { Raise(ReceiveChat1, e); }
        protected void OnAlertConfig(CommuninyInfoEventArgs e) { Raise(AlertConfig, e); }
        protected void OnChatResultReceived(ChatResultReceivedEventArgs e) { Raise(ChatResultReceived, e); }
        protected void OnVoiceTalk(VoiceTalkEventArgs e) { Raise(VoiceTalk, e); }
        protected void OnTwitterTalk(VoiceTalkEventArgs e) { Raise(TwitterTalk, e); }
        protected void OnHeartBeat(HeartBeatEventArgs e) { Raise(HeartBeat, e); }
        protected void OnOpenBrowser(ReceiveOpenBrowserEventArgs e) { Raise(OpenBrowser, e); }
        protected void OnDisconnectedServer(ConnectStreamEventArgs e) { Raise(DisconnectedServer, e); }
        protected void OnInitialized(EventArgs e) { Raise(Initialized, e); }
        protected void OnPluginDispose(EventArgs e) { Raise(PluginDispose, e); }

        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler == null) return;
            foreach (EventHandler h in handler.GetInvocationList())
            {
                try
                {
                    h(this, e);
                }
                catch (Exception ex)
                {
                    Utility.printDebug("plugin event: {0}", ex.Message);
                }
            }
        }

        #endregion

        #region IPluginHost properties

        public string ApplicationDataFolder { get { return Setting.AppDataPath; } }
        public string PluginsFolder { get { return Setting.PluginPath; } }
        public string IconFolder { get { return Setting.IconCachePath; } }
        public string SkinFolder { get { return Setting.skinPath; } }

        /// <summary>The version of the plug-in contract (valrodexPlugin2).</summary>
        public int InterfaceVersion { get { return 2; } }
        public string ApplicationName { get { return Application.ProductName; } }
        public string ApplicationVersion { get { return Application.ProductVersion; } }
        public Form Win32WindowOwner { get { return this; } }

        /// <summary>The session cookie of the account in use, for requests to the site.</summary>
        public CookieContainer CookieContainer
        {
            get
            {
                var cc = new CookieContainer();
                var user = CurrentAccount;
                if (user != null && !string.IsNullOrEmpty(user.session))
                {
                    cc.Add(new Cookie("user_session", user.session, "/", ".nicovideo.jp"));
                }
                return cc;
            }
        }

        public broadcast CurrentCast
        {
            get { return connectionTable == null ? null : connectionTable.CurrentCast; }
        }

        /// <summary>The comments shown for the current broadcast, or for all broadcasts when none is selected.</summary>
        public chat[] Chats
        {
            get
            {
                var cast = CurrentCast;
                if (cast != null)
                {
                    return GridOf(cast).getChats(cast.ms_thread).ToArray();
                }
                if (connectionTable == null) return new chat[0];
                return connectionTable.getConnectingCasts().SelectMany(c => GridOf(c).getChats(c.ms_thread)).ToArray();
            }
        }

        public ToolStripDropDown SetupMenu
        {
            get
            {
                if (InvokeRequired)
                {
                    return (ToolStripDropDown)Invoke(new プラグイン設定MenuItemdelegate(() => SetupMenu));
                }
                var item = FindMenuItem(menuStrip1.Items, "プラグイン設定(&P)");
                return item == null ? null : item.DropDown;
            }
        }

        public ContextMenuStrip ChatMenu { get { return ChatRightClickMenu; } }
        public ToolStrip TopToolStrip { get { return toolStrip1; } }

        /// <summary>The number of users who have commented in the current broadcast.</summary>
        public int ActiveUserCount
        {
            get
            {
                var cast = CurrentCast;
                return cast == null ? 0 : countCommentMember(cast.liveid);
            }
        }

        /// <summary>The number of users who commented in the last minute.</summary>
        public int ActiveUserCount1min
        {
            get
            {
                var from = DateTime.Now.AddMinutes(-1);
                return Chats.Where(c => c.Date >= from && !string.IsNullOrEmpty(c.UserId)).Select(c => c.UserId).Distinct().Count();
            }
        }

        /// <summary>The comments of the current broadcast received in the last minute.</summary>
        public int CommentPer1Min
        {
            get
            {
                var cast = CurrentCast;
                if (cast == null || cast.CountPerMin == null) return 0;
                var from = DateTime.Now.AddMinutes(-1);
                lock (cast.CountPerMin)
                {
                    return cast.CountPerMin.Count(d => d >= from);
                }
            }
        }

        public int selfID
        {
            get
            {
                var cast = CurrentCast;
                if (cast != null && cast.user_id != 0) return cast.user_id;
                int id;
                var user = CurrentAccount;
                return user != null && int.TryParse(user.userid, out id) ? id : 0;
            }
        }

        public string SelectedBrowser
        {
            get
            {
                var user = CurrentAccount;
                return user == null || user.cookieSourceInfo == null ? null : user.cookieSourceInfo.browserName;
            }
        }

        /// <summary>The session of the account in use; "-1" when there is none.</summary>
        public string BrowserSession
        {
            get
            {
                var user = CurrentAccount;
                return user == null || string.IsNullOrEmpty(user.session) ? "-1" : user.session;
            }
        }

        public bool IsNetworkAvailable { get; set; }

        #endregion

        #region helpers

        /// <summary>The grid a broadcast is shown in: its own window's, or the main one.</summary>
        private ChatGridView GridOf(broadcast cast)
        {
            if (cast != null && cast.MessageFrm != null)
            {
                var grid = cast.MessageFrm.Controls["chatGridView1"] as ChatGridView;
                if (grid != null) return grid;
            }
            return chatGridView1;
        }

        /// <summary>The account chosen in the tool bar, or else the default account.</summary>
        private AccountManage.AccountList_user SelectedAccount
        {
            get
            {
                if (accountManage == null) return null;
                if (InvokeRequired)
                {
                    return (AccountManage.AccountList_user)Invoke(new Func<AccountManage.AccountList_user>(() => SelectedAccount));
                }
                return accountManage.GetAccountSelected((string)アカウントselect.SelectedItem) ?? accountManage.GetAccount("");
            }
        }

        /// <summary>The account of the current broadcast, or else the chosen one.</summary>
        private AccountManage.AccountList_user CurrentAccount
        {
            get
            {
                var cast = CurrentCast;
                return cast != null && cast.accountList_User != null ? cast.accountList_User : SelectedAccount;
            }
        }

        private broadcast CastOf(string liveid)
        {
            if (string.IsNullOrEmpty(liveid)) return CurrentCast;
            return connectionTable.getConnection(liveid);
        }

        private static ToolStripMenuItem FindMenuItem(ToolStripItemCollection items, string text)
        {
            foreach (var item in items.OfType<ToolStripMenuItem>())
            {
                if (item.Text == text) return item;
                var found = FindMenuItem(item.DropDownItems, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Runs a task on the pool and waits for it, so the UI thread's context is not needed to finish it.</summary>
        private static T Wait<T>(Func<Task<T>> f)
        {
            return Task.Run(f).Result;
        }

        #endregion

        #region IPluginHost methods

        public bool SelectChat(chat chat)
        {
            if (chat == null) return false;
            if (InvokeRequired)
            {
                return (bool)Invoke(new Func<chat, bool>(SelectChat), chat);
            }
            return GridOf(chat.cast).selectChat(chat);
        }

        public void ShowStatusMessage(string message)
        {
            SetStatus(message, styles == null ? "black" : styles.Color_Status);
        }

        public void ShowFaitalMessage(string message)
        {
            SetStatus(message, styles == null ? "red" : styles.Color_Faital);
        }

        private void SetStatus(string message, string color)
        {
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new Action<string, string>(SetStatus), message, color);
                }
                catch
                {
                }
                return;
            }
            toolStripStatusLabel1.ForeColor = Utility.TryColor(color);
            toolStripStatusLabel1.Text = message;
        }

        /// <summary>Reads the text aloud (VoiceTalk: the speech link and plug-ins).</summary>
        public void AddTalk(string message)
        {
            if (string.IsNullOrEmpty(message)) return;
            ThreadPool.QueueUserWorkItem((o) => OnVoiceTalk(new VoiceTalkEventArgs(message)));
        }

        /// <summary>Adds a comment to the grid of its broadcast (a local line when it has no number).</summary>
        public void AddChat(chat chat)
        {
            if (chat == null) return;
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new AddChat_delegate(AddChat), chat);
                }
                catch
                {
                }
                return;
            }
            GridOf(chat.cast).AddRange(new chat[] { chat });
        }

        public void AddChats(chat[] chats)
        {
            if (chats == null) return;
            foreach (var c in chats)
            {
                AddChat(c);
            }
        }

        public chat GetSelectedChat(object menuItem)
        {
            if (InvokeRequired)
            {
                return (chat)Invoke(new Func<object, chat>(GetSelectedChat), menuItem);
            }
            var item = menuItem as ToolStripItem;
            ToolStrip owner = item == null ? null : item.Owner;
            // A sub-menu item: go up to the context menu it was opened from.
            while (owner is ToolStripDropDown && !(owner is ContextMenuStrip) && ((ToolStripDropDown)owner).OwnerItem != null)
            {
                owner = ((ToolStripDropDown)owner).OwnerItem.Owner;
            }
            var grid = owner is ContextMenuStrip ? ((ContextMenuStrip)owner).SourceControl as ChatGridView : null;
            return grid != null ? grid.GetSelectedChat() : GetSelectedChat();
        }

        public chat GetSelectedChat()
        {
            if (InvokeRequired)
            {
                return (chat)Invoke(new Func<chat>(GetSelectedChat));
            }
            return GridOf(CurrentCast).GetSelectedChat();
        }

        public broadcast[] getLiveList(string liveid)
        {
            return connectionTable.getLiveList(liveid);
        }

        /// <summary>
        /// The known users of a community. database: read them from the user store; otherwise the
        /// users seen since the program started, with their counts of this session.
        /// </summary>
        public UserInfo[] getCommunityMember(string coid, bool database)
        {
            if (string.IsNullOrEmpty(coid)) return null;
            if (database)
            {
                return userDAO.GetUsers(coid);
            }
            lock (_users)
            {
                return _users.Values.Where(u => u.coid == coid).ToArray();
            }
        }

        public UserInfo getUserInfo(string userid, string coid)
        {
            if (string.IsNullOrEmpty(userid)) return null;
            lock (_users)
            {
                UserInfo u;
                if (_users.TryGetValue(UserKey(userid, coid), out u)) return u;
            }
            return userDAO.GetUser(userid, coid ?? "");
        }

        /// <summary>The program status of a broadcast as the site's program info (JSON text).</summary>
        public string getPlayerStatus(string liveid)
        {
            return GetHTTPResponse("https://live2.nicovideo.jp/watch/" + liveid + "/programinfo");
        }

        public void EditUserProfile(UserInfo userInfo)
        {
            if (userInfo == null) return;
            Utility.DoInvoke(() => ulistfrm.userGrid1.EditUserDialog(chatGridView1, userInfo, ""), this);
        }

        public void DispUserComment(UserInfo userInfo)
        {
            if (userInfo == null) return;
            Utility.DoInvoke(() => chatGridView1.ListUserMessage(userInfo), this);
        }

        /// <summary>Opens the page in the given browser (profile), telling plug-ins first.</summary>
        public void OpenLink(string url, string browsername, string profileId)
        {
            if (string.IsNullOrEmpty(url)) return;
            OnOpenBrowser(new ReceiveOpenBrowserEventArgs(url));
            try
            {
                openBrowser.openBrowser(url, browsername, profileId);
            }
            catch (Exception ex)
            {
                ShowFaitalMessage("ブラウザを開けませんでした:" + ex.Message);
            }
        }

        /// <summary>Default: the system's browser; DefaultSet: the browser of the account in use.</summary>
        public void OpenLink(string url, BrowserSelect browser)
        {
            var user = CurrentAccount;
            if (browser == BrowserSelect.DefaultSet && user != null && user.cookieSourceInfo != null)
            {
                OpenLink(url, user.cookieSourceInfo.browserName, user.cookieSourceInfo.profileId);
            }
            else
            {
                OpenLink(url, null, null);
            }
        }

        public void OpenLink(string url)
        {
            OpenLink(url, BrowserSelect.DefaultSet);
        }

        #endregion

        #region ICommnetAgent members

        public bool CanPostComment
        {
            get
            {
                var cast = CurrentCast;
                return cast != null && cast.CanPostComment && cast.ended_time == 0;
            }
        }

        public bool CanPostOwnerComment
        {
            get
            {
                var cast = CurrentCast;
                return cast != null && cast.is_owner == 1 && cast.ended_time == 0;
            }
        }

        public bool CanPostBspComment
        {
            get
            {
                var cast = CurrentCast;
                return cast != null && !string.IsNullOrEmpty(cast.PressPostKey) && cast.ended_time == 0;
            }
        }

        /// <summary>True when the broadcast is the account's own and the site offers a free extension for it.</summary>
        public bool CanFreeExtend(string id)
        {
            var cast = CastOf(id);
            if (cast == null || cast.is_owner != 1 || cast.accountList_User == null) return false;
            try
            {
                return Wait(() => nicoWebAPI.getExtendAbleMaxMin(cast.liveid, cast.accountList_User.session)) > 0;
            }
            catch (Exception ex)
            {
                Utility.printDebug("CanFreeExtend {0}", ex.Message);
                return false;
            }
        }

        public void PostBspComment(string message, string color, string name)
        {
            PostBspComment(null, message, color, name);
        }

        /// <summary>Posts "/press show color message @ name", the form the comment list reads as a BSP comment.</summary>
        public void PostBspComment(string liveid, string message, string color, string name)
        {
            var cast = CastOf(liveid);
            if (cast == null || string.IsNullOrEmpty(cast.PressPostKey))
            {
                ShowFaitalMessage("BSPコメントの権限がありません");
                return;
            }
            string c = string.IsNullOrEmpty(color) ? "white" : color;
            PostCommentTo(cast, string.Format("/press show {0} {1} @ {2}", c, message, name), "", null);
        }

        public void PostComment(string message, string command)
        {
            PostCommentTo(CurrentCast, message, command, null);
        }

        public void PostComment(string message, string command, TextBox txt)
        {
            PostCommentTo(CurrentCast, message, command, txt);
        }

        public void PostComment(string liveid, string message, string command)
        {
            PostCommentTo(CastOf(liveid), message, command, null);
        }

        /// <summary>
        /// Sends a comment on the broadcast's socket; the server's answer comes back through
        /// connectionTable.ReceivedResult. A broadcast without a socket (debug mode) shows the
        /// comment at once and answers the result itself.
        /// </summary>
        private void PostCommentTo(broadcast cast, string message, string command, TextBox txt)
        {
            if (cast == null)
            {
                ShowFaitalMessage("放送に接続していません");
                return;
            }
            if (!cast.CanPostComment || cast.ended_time != 0)
            {
                ShowFaitalMessage("この放送にはコメントできません");
                return;
            }
            command = command ?? "";
            if (cast.nicoWebSocket == null)
            {
                int vpos = (Utility.DateTimeToUnixTime(DateTime.Now) - cast.start_time + cast.timefix) * 100;
                var c = new chat(command.Contains("184"), cast.is_premium, DateTime.Now, command, message, cast.lastno + 1, cast.ms_thread, selfID.ToString(), vpos);
                c.cast = cast;
                ReceiveComment(c);
                connectionTable_ReceivedResult(this, new ChatResultReceivedEventArgs(new ChatResult { textbox = txt, Comment = message, Command = command, Status = 0 }));
                return;
            }
            cast.nicoWebSocket.PostComment(message, command, txt);
        }

        public bool PostOwnerComment(string message, string command, string name)
        {
            return PostOwnerComment(null, message, command, name);
        }

        public bool PostOwnerComment(string message, string command)
        {
            return PostOwnerComment(null, message, command, "");
        }

        /// <summary>
        /// Posts an owner (operator) comment with the broadcast's account: PUT of the form fields
        /// text, userName, color and isPermanent ("/perm " before the text) to the broadcast's
        /// operator_comment. "/cls" clears the permanent one. The command "nottalk" only marks a line
        /// that is not to be read aloud. True when the site answered status 200.
        /// </summary>
        public bool PostOwnerComment(string liveid, string message, string command, string name)
        {
            var cast = CastOf(liveid);
            if (cast == null || cast.is_owner != 1)
            {
                ShowFaitalMessage("放送中でないか、運営コメント権限がありません");
                return false;
            }
            if (string.IsNullOrEmpty(message)) return false;
            command = command ?? "";
            bool perm = message.StartsWith("/perm ");
            string text = perm ? message.Substring(6) : message;
            var color = Regex.Match(command, Const.niconicoColor);
            if (cast.nicoWebSocket == null || cast.accountList_User == null)
            {
                if (text != "/cls")
                {
                    var c = new chat(false, 3, DateTime.Now, command, perm ? "/perm " + text : text, 0, cast.ms_thread, cast.owner_id, 0, name);
                    c.cast = cast;
                    ReceiveComment(c);
                }
                return true;
            }
            string data = "text=" + HttpUtility.UrlEncode(text)
                + "&userName=" + HttpUtility.UrlEncode(name ?? "")
                + "&color=" + (color.Success ? color.Value : "")
                + "&isPermanent=" + (perm ? "true" : "false");
            try
            {
                string res = putData(Utility.ServiceUrl("https://live2.nicovideo.jp/watch/" + cast.liveid + "/operator_comment"),
                    data, Encoding.UTF8, "user_session=" + cast.accountList_User.session, Const.nicoVideoUrl + "/watch/" + cast.liveid);
                bool ok = res != null && res.Replace(" ", "").Contains("\"status\":200");
                if (!ok)
                {
                    ShowFaitalMessage("運営コメントが送れませんでした");
                }
                return ok;
            }
            catch (Exception ex)
            {
                ShowFaitalMessage("運営コメントが送れませんでした:" + ex.Message);
                return false;
            }
        }

        public bool ConnectLivestream(string id)
        {
            return ConnectLivestream(id, false);
        }

        /// <summary>Connects to the broadcast with the account chosen in the tool bar; pageopen also opens its watch page.</summary>
        public bool ConnectLivestream(string id, bool pageopen)
        {
            if (InvokeRequired)
            {
                return (bool)Invoke(new ConnectLivestream_delegate2(ConnectLivestream), id, pageopen);
            }
            return Connect(id, SelectedAccount, pageopen);
        }

        /// <summary>Connects to the broadcast with the named account.</summary>
        public bool ConnectLivestream(string id, string account)
        {
            if (InvokeRequired)
            {
                return (bool)Invoke(new Func<string, string, bool>(ConnectLivestream), id, account);
            }
            return Connect(id, accountManage.GetAccountSelected(account) ?? accountManage.GetAccount(""), false);
        }

        /// <summary>
        /// Comment servers are reached through the broadcast's own socket now, so this selects the
        /// connected broadcast of that thread (and opens its page); false when none has it.
        /// </summary>
        public bool ConnectLivestream(string server, int port, string thread, string arena, bool pageopen)
        {
            var cast = connectionTable.getConnectingCasts().FirstOrDefault(c => c.ms_thread == thread);
            if (cast == null)
            {
                ShowFaitalMessage(string.Format("{0}:{1} {2}には接続していません", server, port, thread));
                return false;
            }
            connectionTable.getConnection(cast.liveid, true);
            if (pageopen)
            {
                OpenLink(Const.nicoVideoUrl + "/watch/" + cast.liveid, BrowserSelect.DefaultSet);
            }
            return true;
        }

        private bool Connect(string id, AccountManage.AccountList_user user, bool pageopen)
        {
            if (!IsNetworkAvailable)
            {
                ShowFaitalMessage(Const.err_networkdown);
                return false;
            }
            string lvid = Utility.getLiveidFromString(id);
            if (lvid == null)
            {
                ShowFaitalMessage("放送IDが不正です");
                return false;
            }
            if (user == null)
            {
                ShowFaitalMessage("利用できるアカウントがありません。設定画面でアカウントを追加してください");
                return false;
            }
            // Keeps a repeated Enter from starting the same connection twice within 3 seconds.
            if (_connectLiveSaver > DateTime.Now.AddSeconds(-3) && Setting.lastLive == lvid)
            {
                return false;
            }
            _connectLiveSaver = DateTime.Now;
            Setting.lastLive = lvid;
            connectionTable.connectLive(lvid, user);
            if (pageopen)
            {
                var info = user.cookieSourceInfo;
                OpenLink(Const.nicoVideoUrl + "/watch/" + lvid, info == null ? null : info.browserName, info == null ? null : info.profileId);
            }
            return true;
        }

        /// <summary>
        /// Takes a new slot with the slot settings (desc replaces their description for this slot)
        /// and returns its live id once the site has made it; null when it could not be taken.
        /// The id argument (a mylist) is not used by the site any more.
        /// </summary>
        public string CreateLive(string id, string desc)
        {
            var user = SelectedAccount;
            string liveid = null;
            using (var done = new ManualResetEventSlim(false))
            {
                CastEventHandler h = (s, e) => { liveid = e.Liveid; done.Set(); };
                wakumng.castStart += h;
                string keep = Setting.waku_description;
                try
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(desc)) Setting.waku_description = desc;
                        startBroadcast(true, null, user);
                    }
                    finally
                    {
                        Setting.waku_description = keep;
                    }
                    done.Wait(TimeSpan.FromSeconds(60));
                }
                finally
                {
                    wakumng.castStart -= h;
                }
            }
            return liveid;
        }

        /// <summary>Closes the connected broadcast of that comment thread.</summary>
        public void Disconnect(string thread)
        {
            var cast = connectionTable.getConnectingCasts().FirstOrDefault(c => c.ms_thread == thread || c.liveid == thread);
            if (cast != null)
            {
                Utility.DoInvoke(() => connectionTable.Deletecast(cast), this);
            }
        }

        /// <summary>Asks the site for a free 30-minute extension of the broadcast; true when it was given.</summary>
        public bool FreeExtend(string id)
        {
            var cast = CastOf(id);
            if (cast == null || cast.accountList_User == null)
            {
                ShowFaitalMessage("延長できる放送がありません");
                return false;
            }
            OAuth2.NiconamaExtension result = null;
            try
            {
                result = Wait(() => OAuth2.FreeExtend(this, cast.liveid, cast.accountList_User, 30));
            }
            catch (Exception ex)
            {
                Utility.printDebug("FreeExtend {0}", ex.Message);
            }
            if (result == null || result.meta == null || result.meta.status != "200")
            {
                return false;
            }
            updatePlayerStatusTime(cast);
            ThreadPool.QueueUserWorkItem((o) => OnExtended(new ReceiveContentStatusEventArgs(cast)));
            return true;
        }

        /// <summary>GET of a URL with the session of the account in use; the body, or "" when nothing came back.</summary>
        public string GetHTTPResponse(string url)
        {
            string rescode = "";
            var user = CurrentAccount;
            return Utility.GetResponseText(url, user == null ? "" : "user_session=" + user.session, 30000, ref rescode);
        }

        public int countCommentMember(string liveid)
        {
            return connectionTable.getCountCommentMember(liveid);
        }

        /// <summary>
        /// Tweets through the site's tweet page, opened in the browser with the text filled in for the
        /// user to send; plug-ins get the text as TwitterTalk.
        /// </summary>
        public void PostTwitter(string message)
        {
            if (string.IsNullOrEmpty(message)) return;
            ThreadPool.QueueUserWorkItem((o) => OnTwitterTalk(new VoiceTalkEventArgs(message)));
            OpenLink("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(message), BrowserSelect.DefaultSet);
        }

        /// <summary>
        /// Translates through the public web translation endpoint (source language detected); the
        /// text comes back unchanged when the service gives no answer.
        /// </summary>
        public string Translate(string message, string translateTo)
        {
            if (string.IsNullOrEmpty(message)) return message;
            string rescode = "";
            string url = "https://translate.googleapis.com/translate_a/single?client=gtx&sl=auto&dt=t&tl="
                + Uri.EscapeDataString(translateTo ?? "ja") + "&q=" + Uri.EscapeDataString(message);
            string res = Utility.GetResponseText(url, "", 10000, ref rescode);
            try
            {
                // The answer is [[["translated part","source part",...],...],...].
                var parts = Newtonsoft.Json.Linq.JArray.Parse(res)[0];
                var sb = new StringBuilder();
                foreach (var p in parts)
                {
                    sb.Append((string)p[0]);
                }
                return sb.Length > 0 ? sb.ToString() : message;
            }
            catch (Exception ex)
            {
                Utility.printDebug("Translate {0}", ex.Message);
                return message;
            }
        }

        #endregion
    }
}
