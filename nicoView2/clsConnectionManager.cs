/*
 * Keeps the broadcasts being watched as items of a toolbar combo box and mirrors each one as a tab
 * page at the same index; index 0 of both is a fixed entry, so broadcasts start at start_index.
 * Connecting fetches the watch page, picks a WebSocket URL and calls Watch, which opens a
 * NicoWebSocket and re-raises its events as this control's own events, then AddConnection lists
 * the cast and gives it the NG manager that all casts of its community share. Selection from the
 * combo, the tabs or code goes through SetSelectedIndex, which sets _currentCast before moving
 * both controls. Lost sockets are reopened by ReConnect and checkConnection. Deletion happens in
 * two steps, disconnect then remove and save. A pool worker drains a queue of info requests, one
 * every 10 seconds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using valrodexPlugin2;
using GartaRex;
using static GartaRex.AccountManage;
using GartaRex.WebSocket;
using nicoView2.data;
using static GartaRex.nicoWebAPI;

namespace nicoView2
{
    // リストとタブの制御クラス
    public class clsConnectionManager : UserControl, IDisposable
    {
        protected string _mail;
        protected string _password;
        protected CookieContainer _cookies;
        /// <summary>
        /// Index of the first broadcast in both _list and _tab. The constructor and DeleteAllCast
        /// set it to the item count after the fixed entry is added, so it is 1. Every loop casts
        /// items to broadcast only from this index on.
        /// </summary>
        private int start_index = 0;
        private IWin32Window _form;
        private ToolStripComboBox _list;
        private TabControl _tab;
        /// <summary>
        /// One table per community id. Every cast of a community gets the table's NG manager, so
        /// they share one NG list. FindCommunity looks tables up and del_community removes them.
        /// </summary>
        private List<clsCommunityTable> _community;
        private Queue<ReceivedResultEventArgs> _result;
        /// <summary>
        /// Read without a null check when tabs are drawn, when casts are added or deleted, and when
        /// connecting, so the owner must assign it before any of these run.
        /// </summary>
        public AppSetting _setting;
        private IPluginHost host;
        UserDAO userDAO;
        /// <summary>
        /// The selected broadcast, or null while the fixed entry is selected. SetSelectedIndex
        /// writes it and so does the CurrentCast setter.
        /// </summary>
        private broadcast _currentCast = null;
        /// <summary>
        /// Stays false until setIsNetworkAvailable sets it. While it is false, ReConnect does
        /// nothing and ConnectLivestream returns false.
        /// </summary>
        private bool IsNetworkAvailable = false;

        public void setIsNetworkAvailable(bool isNetworkAvailable)
        {
            this.IsNetworkAvailable = isNetworkAvailable;
        }

        #region プロパティ
        public int SelectConnection
        {
            get
            {
                Utility.printDebug("SelectConnection");
                try
                {
                    if (_list == null) 
                    {
                        new ValrodexException("リストが割り当てられていません"); 
                    }
                    if (_list == null || _list.ComboBox == null)
                    {
                        new ValrodexException("リストが割り当てられていません");

                    }
                    if (_currentCast == null) 
                    {
                        // 0 stands for the fixed entry, which is what SetSelectedIndex selects
                        // whenever it clears the current cast.
                        return 0;
                    }
                    // Returns the list index of the current cast, 0 when there is none, and -1 if
                    // the list cannot be read. The cast itself is looked for: broadcasts whose
                    // thread is not known yet are Equal to each other.
                    for (int i = start_index; i < _list.Items.Count; i++)
                    {
                        if (ReferenceEquals(_list.Items[i], _currentCast)) { return i; }
                    }
                    return -1;

                }
                catch { }
                return -1;
            }
            set
            {
                // Any value goes through SetSelectedIndex, which ignores values below -1 and
                // clamps values past the end to the last item.
                SetSelectedIndex(value);

            }
        }
        #endregion
        #region 通知関連イベント
        /// <summary>
        /// Raised by Deletecast at the first of its two steps, when a listed cast's socket is
        /// closed but the cast stays in the list.
        /// </summary>
        public event EventHandler<ConnectStreamEventArgs> DisConnect;
        void OnDisconnect(broadcast cast)
        {
            if (DisConnect != null)
            {
                DisConnect(this, new ConnectStreamEventArgs(cast.nicoWebSocket,cast.ms_thread));
            }
        }



        /// <summary>
        /// Raised when the selection moves to a different cast, after connectLive, and for
        /// debug-ticket connects. The cast passed is null when the fixed entry becomes selected.
        /// </summary>
        public event changeChatStatusEventHandler changeChatStatus;

        void OnchangeChatStatus(broadcast cast)
        {
            if (changeChatStatus != null)
            {
                changeChatStatus(this, new ReceiveContentStatusEventArgs(cast));
            }
        }


        /// <summary>
        /// Raised by the info worker only for the host's current cast (same live id and thread),
        /// and only once that cast has a non-empty icon URL.
        /// </summary>
        public event ReceivedCommunityInfoEventHandler ReceivedCommunityInfo;
        void OnReceivedCommunityInfo(broadcast cast)
        {
            if (ReceivedCommunityInfo != null)
            {
                ReceivedCommunityInfo(this, new ReceiveContentStatusEventArgs(cast));
            }
        }

        /// <summary>
        /// Carries each chat from any watched socket, tagged with the live id it came from, so
        /// handlers must check which broadcast it belongs to.
        /// </summary>
        public event ReceivedMessageEventHandler ReceivedMessage;
        void OnReceivedMessage(ReceivedMessageEventArgs e)
        {
            if (ReceivedMessage != null)
            {
                ReceivedMessage(this, e);
            }
        }


        /// <summary>
        /// Forwards each socket's connect-server notice unchanged.
        /// </summary>
        public event EventHandler<ConnectServerEventArgs> ReceivedThread;
        void OnReceivedThread(ConnectServerEventArgs e)
        {
            if (ReceivedThread != null)
            {
                ReceivedThread(this, e);
            }
        }

        /// <summary>
        /// Forwards the results of posted comments from any socket.
        /// </summary>
        public event EventHandler<ChatResultReceivedEventArgs> ReceivedResult;

        void OnReceivedResult(ChatResultReceivedEventArgs e)
        {
            if (ReceivedResult != null)
            {
                ReceivedResult(this, e);
            }
        }

        /// <summary>
        /// Socket connection errors reach handlers as message text only.
        /// </summary>
        public event ReceivedErrorEventHandler ReceivedError;
        void OnReceivedError(ReceivedErrorEventArgs e)
        {
            if (ReceivedError != null)
            {
                ReceivedError(this, e);
            }
        }



        /// <summary>
        /// Raised once for every broadcast that Deletecast or DeleteAllCast actually removes.
        /// </summary>
        public event DeleteCastEventHandler DeleteCast;

        void OnDeleteCast(DeleteCastEventArgs e)
        {
            if (DeleteCast != null)
            {
                DeleteCast(this, e);
            }
        }

        /// <summary>
        /// Raised only by connectLiveold.
        /// </summary>
        public event NotloginErrorEventHandler NotloginError;

        void OnNotloginError(EventArgs e)
        {
            if (NotloginError != null)
            {
                NotloginError(this, e);
            }
        }


        /// <summary>
        /// Forwarded from whichever socket detected the end of its broadcast.
        /// </summary>
        public event DetectEndEventHandler DetectEnd;

        void OnDetectEnd(DetectEndEventArgs e)
        {
            if (DetectEnd != null)
            {
                DetectEnd(this, e);
            }
        }


        #endregion



        /// <summary>
        /// テーブルの初期化
        /// </summary>
        public clsConnectionManager(System.Windows.Forms.IWin32Window win, ToolStripComboBox obj, IPluginHost _host,UserDAO userDAO,TabControl tab)
        {
            this._form = win;
            this.host = _host;

            this.userDAO = userDAO;
            this._tab = tab;

            // Owner-drawn, so _tab_DrawItem paints every tab header.
            _tab.DrawMode = TabDrawMode.OwnerDrawFixed;

            _tab.SelectedIndexChanged += new EventHandler(_tab_SelectedIndexChanged);
            _tab.DrawItem += new DrawItemEventHandler(_tab_DrawItem);

            _list = obj;
            // SetSelectedIndex itself sets _list.SelectedIndex, which raises this event again with
            // the same index. That second pass finds the current cast unchanged and raises
            // nothing.
            _list.SelectedIndexChanged += (s, e) => SetSelectedIndex(_list.SelectedIndex);
            // Item 0 of the combo is a fixed string, not a broadcast, which is why loops skip
            // below start_index.
            _list.BeginUpdate();
            _list.Items.Clear();
            _list.Items.Add("すべて");
            _list.EndUpdate();

            _tab.TabPages.Clear();
            // The tab control gets the matching fixed page so that tab indexes equal combo
            // indexes.
            _tab.TabPages.Add("すべて");
            // Turned off so that the page's BackColor applies; the draw handler fills the header
            // with it.
            _tab.TabPages[_tab.TabPages.Count - 1].UseVisualStyleBackColor = false;

            // Here the count is 1, the fixed entry only.
            start_index = _list.Items.Count;
            _community = new List<clsCommunityTable>();
            _result = new Queue<ReceivedResultEventArgs>();

        }

        private void _tab_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Headers are drawn only while both controls hold the same number of entries, because
            // the broadcast for a tab is read from _list at the tab's index.
            if (_list.Items.Count != _tab.TabPages.Count) { return; }

            var tab = (TabControl)sender;

            var text = tab.TabPages[e.Index].Text;
            var back = tab.TabPages[e.Index].BackColor;
            var fore = tab.TabPages[e.Index].ForeColor;

            Brush textBrush;
            Brush fillBrush;
            Brush outlineBrush = new SolidBrush(Color.White);

            textBrush = new SolidBrush(fore);
            fillBrush = new SolidBrush(back);

            // The fixed tab gets centred black text. When it is not selected it is dimmed with a
            // 64-alpha black overlay, about a quarter of full black.
            if (e.Index == 0)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                e.Graphics.DrawString(text, e.Font, Brushes.Black, e.Bounds, sf);

                if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                {
                    Brush wb = new SolidBrush(Color.FromArgb(64, Color.Black));
                    e.Graphics.FillRectangle(wb, e.Bounds);
                    wb.Dispose();

                }

            }
            else
            {


                // Inset 1 px on each side and 2 px top and bottom. A 100×20 header at (X,Y) gives
                // a 98×16 text box at (X+1,Y+2).
                var bounds = new RectangleF(e.Bounds.X + 1, e.Bounds.Y + 2,
                    e.Bounds.Width - 2, e.Bounds.Height - 4);


                StringFormat sf = new StringFormat();
                // Far on both axes puts the live id in the bottom-right corner, clear of the icon
                // at the left.
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Far;

                e.Graphics.FillRectangle(fillBrush, e.Bounds);

                // A selected tab gets a green outline around white text. Other tabs get a
                // light-gray outline around the page's ForeColor.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    outlineBrush = new SolidBrush(Color.Green);
                    textBrush = new SolidBrush(Color.White);

                }
                else
                {
                    outlineBrush = new SolidBrush(Color.LightGray);

                }

                // Valid only because of the equal-count check above: tab e.Index and list item
                // e.Index are the same broadcast.
                var cast = (broadcast)_list.Items[e.Index];
                // The community icon comes from the local cache by Coid. It is drawn as a square
                // whose side is the header height, at the header's left edge, and unselected tabs
                // are dimmed over it.
                Bitmap aBitmap = Utility.getLocalThumbnail(_setting.IconCachePath, cast.Coid, 3);
                string str = "";
                if (aBitmap != null)
                {
                    e.Graphics.DrawImage(aBitmap, e.Bounds.X, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
                    aBitmap.Dispose();
                    if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                    {
                        Brush wb = new SolidBrush(Color.FromArgb(64, Color.Black));
                        e.Graphics.FillRectangle(wb, e.Bounds);
                        wb.Dispose();
                    }
                }

                str = cast.liveid;



                // The eight draws offset by 1 px, straight and diagonal, form an outline around
                // the text. The text is drawn last, on top of them.
                e.Graphics.DrawString(str, e.Font, outlineBrush, new RectangleF(bounds.X + 1, bounds.Y, bounds.Width, bounds.Height), sf);
                e.Graphics.DrawString(str, e.Font, outlineBrush, new RectangleF(bounds.X - 1, bounds.Y, bounds.Width, bounds.Height), sf);
                e.Graphics.DrawString(str, e.Font, outlineBrush, new RectangleF(bounds.X, bounds.Y - 1, bounds.Width, bounds.Height), sf);
                e.Graphics.DrawString(str, e.Font, outlineBrush, new RectangleF(bounds.X, bounds.Y + 1, bounds.Width, bounds.Height), sf);

                e.Graphics.DrawString(str, e.Font, outlineBrush, new RectangleF(bounds.X + 1, bounds.Y - 1, bounds.Width, bounds.Height), sf);
                e.Graphics.DrawString(str, e.Font, outlineBrush, new RectangleF(bounds.X - 1, bounds.Y - 1, bounds.Width, bounds.Height), sf);

                e.Graphics.DrawString(str, e.Font, outlineBrush, new RectangleF(bounds.X + 1, bounds.Y + 1, bounds.Width, bounds.Height), sf);
                e.Graphics.DrawString(str, e.Font, outlineBrush, new RectangleF(bounds.X - 1, bounds.Y + 1, bounds.Width, bounds.Height), sf);

                e.Graphics.DrawString(str, e.Font, textBrush, bounds, sf);
                sf.Dispose();

            }
            outlineBrush.Dispose();
            textBrush.Dispose();
            fillBrush.Dispose();
        }

        private void _tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A tab index is also a list index, so tab clicks use the same selection path as the
            // combo.
            SetSelectedIndex(_tab.SelectedIndex);
            return;
        }

        public void AddConnection(broadcast cast)
        {

            // Both flags are true, so the new cast becomes selected.
            AddConnection(cast, true, true);
        }

        void setTabTooltip(int index, broadcast cast)
        {
            // Casts with this room label take title and owner from the cast itself. Others prefer
            // the fetched page's program title and supplier name and fall back to the cast's own
            // fields when the page is absent.
            if (cast.room_label != null && cast.room_label.Equals("保存ログ"))
            {

                _tab.TabPages[index].ToolTipText = $"{cast.liveid}{"アリーナ"}\n{cast.title}\n{cast.owner}";
            }
            else
            {

                _tab.TabPages[index].ToolTipText = $"{cast.liveid}{"アリーナ"}\n{cast.nicoCastPage?.program.title ?? cast.title}\n{cast.nicoCastPage?.program.supplier.name ?? cast.MasterName}";
            }
        }


        private async void AddConnection(broadcast cast, bool comuinfo, bool filter)
        {
            // Off the UI thread, the list item and the tab page are added in one marshalled step,
            // so their indexes stay equal. BeginUpdate is paired with the EndUpdate marshalled at
            // the end.
            if (InvokeRequired)
            {
                Utility.DoInvoke(new MethodInvoker(() =>
                {
                    _list.BeginUpdate();
                    _list.Items.Add(cast);
                    _tab.TabPages.Add(cast.liveid);
                    _tab.TabPages[_tab.TabPages.Count - 1].UseVisualStyleBackColor = false;

                    setTabTooltip(_tab.TabPages.Count - 1, cast);
                }), this);
            }
            else
            {

                _list.BeginUpdate();
                _list.Items.Add(cast);
                _tab.TabPages.Add(cast.liveid);
                _tab.TabPages[_tab.TabPages.Count - 1].UseVisualStyleBackColor = false;
                setTabTooltip(_tab.TabPages.Count - 1, cast);



            }
            if (filter)
            {

                // Selects the newly added last item. SetSelectedIndex marshals itself when needed.
                SetSelectedIndex(_list.Items.Count - 1);
            }

            // Only casts with a community id take part in the shared community tables.
            if ((cast.Coid != ""))
            {
                clsCommunityTable comu = FindCommunity(cast.Coid);
                if (comu == null)
                {
                    // The first cast of a community creates its table and loads the NG file at
                    // ConfigPath\NGtable\<Coid>.xml. Later casts of that community just take the
                    // same manager.
                    comu = new clsCommunityTable(cast.Coid, cast.CommunityName, cast.CommunityLevel);
                    if (_setting.useNG)
                    {
                        cast.NGManager = comu.NGManager;
                        cast.NGManager.LoadSetting(_setting.ConfigPath +"\\NGtable\\" + cast.Coid + ".xml");

                        // At this await the method returns to its caller. The table is added to
                        // _community, and EndUpdate runs, only after the call completes. Each
                        // returned entry is added to the NG list after its type is converted.
                        var unamassng=await OAuth2.getUnamassng(_form, cast.accountList_User, cast.liveid);
                        if (unamassng!=null)
                        {
                            foreach (OAuth2.UnamaSsng_data ssng in unamassng.data)
                            {
                                cast.NGManager.addNg(cast.NGManager.ngtypeToFtype(ssng.type), ssng.body);
                            }
                        }

                        
                    }
                    _community.Add(comu);
                }
                else
                {
                    if (_setting.useNG)
                    {
                        cast.NGManager = comu.NGManager;
                    }
                }

            }
            // Runs on both paths, so every BeginUpdate above gets its EndUpdate, even for casts
            // without a community.
            Utility.DoInvoke(new MethodInvoker(() =>
            {
                _list.EndUpdate();
            }), this);
        }


        /// <summary>
        /// One queued info request: the cast and whether its watch page must be fetched and parsed.
        /// </summary>
        internal class GetCommunityInfo_parm
        {
            internal broadcast cast;
            internal bool need_pageInfo;
            internal GetCommunityInfo_parm(broadcast Cast, bool Need_pageinfo)
            {
                cast = Cast;
                need_pageInfo = Need_pageinfo;

            }
        }
        /// <summary>
        /// Filled by UpdateCastInfo and drained by the pool worker. Enqueue and dequeue lock on the
        /// queue itself, and Deletecast also walks it under that lock.
        /// </summary>
        Queue<GetCommunityInfo_parm> _ComunityInfoWaitQueue = new Queue<GetCommunityInfo_parm>();

        public void UpdateCastInfo(broadcast cast, bool lvpageInfo)
        {
            // Ids starting with "ts" are neither queued nor given a worker.
            if (!cast.liveid.StartsWith("ts"))
            {
                lock (_ComunityInfoWaitQueue)
                {
                    _ComunityInfoWaitQueue.Enqueue(new GetCommunityInfo_parm(cast, lvpageInfo));

                }


            }
            else
            {
                return;
            }
            // Every call queues a worker, but the named mutex in GetCommunityInfo lets only one
            // drain the queue. The rest return at once.
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetCommunityInfo));

        }

        /// <summary>
        /// Time of the last dequeue. It starts at DateTime.MinValue, so the first request is
        /// handled without waiting.
        /// </summary>
        DateTime _nextGetCommunityInfo;

        /// <summary>
        /// Lets one connectLive run at a time. It is released in connectLive's finally block.
        /// </summary>
        SemaphoreSlim _semaphore_connectLive = new SemaphoreSlim(1, 1);

        private void GetCommunityInfo(object state)
        {

            // A named mutex is visible system-wide. If another worker holds it, WaitOne(0) fails
            // at once and this worker leaves the queue to that one.
            using (var mt = new System.Threading.Mutex(false, "GetCommunityInfo"))
            {
                if (mt.WaitOne(0, false) == false)
                    return;

                // Count is read outside the lock. Items are only dequeued here, so a positive
                // count still means an item is there when the lock is taken.
                while (_ComunityInfoWaitQueue.Count() > 0)
                {

                    // At most one request per 10 seconds. With the 10 s sleep below, a request
                    // dequeued at t=0 lets the next one out at the pass after t=10.
                    if (_nextGetCommunityInfo < DateTime.Now.AddSeconds(-10))
                    {

                        _nextGetCommunityInfo = DateTime.Now;
                        GetCommunityInfo_parm cominfo_parm = null;
                        lock (_ComunityInfoWaitQueue)
                        {
                            cominfo_parm = _ComunityInfoWaitQueue.Dequeue();
                        }
                        broadcast cast = cominfo_parm.cast;
                        // Requests for casts already marked disconnected, for example by
                        // Deletecast, are dropped without any fetch.
                        if ((cast != null) && (cast.SetDisconnect == false))
                        {
                            {

                                string status = "";
                                string res = "";
                                if (cominfo_parm.need_pageInfo)
                                {
                                    string url = "https://live.nicovideo.jp/watch/" + cast.liveid;
                                    Utility.printDebug(url);


                                    // Up to four attempts, one second apart. It stops at the first
                                    // response that is non-null and not ServiceUnavailable. An
                                    // exception leaves res as it was before the attempt.
                                    for (int i = 0; i <= 3; i++)
                                    {
                                        status = "";
                                        try
                                        {
                                            res = Utility.GetResponseText(url, Utility.pubcookie, int.MaxValue, ref status);

                                        }
                                        catch { }
                                        if ((res != null) && (status != "ServiceUnavailable"))
                                        {

                                            break;

                                        }
                                        Thread.Sleep(1000);
                                    }
                                }

                                {

                                    #region コミュ情報取得



                                    // The ichiba list is fetched only once per cast.
                                    if (cast.ichiba == null)
                                    {
                                        cast.ichiba = Utility.getIchibaList(cast.liveid);

                                    }


                                    var castlist = getLiveList(cast.liveid);
                                    // The page is parsed into every listed entry with the same
                                    // live id, not just the queued cast.
                                    foreach (var s in castlist)
                                    {
                                        if (cominfo_parm.need_pageInfo)
                                        {
                                            s.ParseCastPage(res);
                                            Utility.printDebug("csrfToken {0}", cast.csrfToken);

                                        }
                                    }

                                    #endregion


                                    if ((host.CurrentCast != null) && (cast.liveid == host.CurrentCast.liveid) && (cast.ms_thread == host.CurrentCast.ms_thread) && ((cast.IconUrl != null) && (cast.IconUrl != "")))
                                    {
                                        OnReceivedCommunityInfo(cast);

                                    }



                                }
                            }
                        }



                    }
                    // Sleeps after every pass, so the worker holds the mutex for another 10
                    // seconds after the last request before it leaves.
                    Thread.Sleep(10000);
                }
            }
        }

        delegate void AddConnection2Delegate(broadcast cast);
        /// <summary>
        /// Adds a cast like AddConnection but keeps the current selection, and skips the online NG
        /// fetch. It runs fully on the UI thread through Invoke.
        /// </summary>
        private void AddConnection2(broadcast cast)
        {
            if (InvokeRequired)
            {
                Invoke(new AddConnection2Delegate(AddConnection2), cast);
                return;
            }

            lock (this)
            {

                _list.BeginUpdate();
                int selected = _list.SelectedIndex;
                _list.Items.Add(cast);
                _tab.TabPages.Add(cast.liveid);
                _tab.TabPages[_tab.TabPages.Count - 1].UseVisualStyleBackColor = false;
                setTabTooltip(_tab.TabPages.Count - 1, cast);
                // A selection of 0, the fixed entry, or -1 is not written back.
                if (selected > 0)
                {

                    _list.SelectedIndex = selected;
                }
                if ((cast.Coid != ""))
                {
                    clsCommunityTable comu = FindCommunity(cast.Coid);
                    if (comu == null)
                    {
                        comu = new clsCommunityTable(cast.Coid, cast.CommunityName, cast.CommunityLevel);
                        if (_setting.useNG)
                        {
                            cast.NGManager = comu.NGManager;
                            cast.NGManager.LoadSetting(_setting.ConfigPath +"\\NGtable\\" + cast.Coid + ".xml");
                        }
                        _community.Add(comu);
                    }
                    else
                    {
                        if (_setting.useNG)
                        {
                            cast.NGManager = comu.NGManager;
                        }
                    }
                }


                _list.EndUpdate();
            }
            Utility.printDebug("connect add " + SelectConnection.ToString());


        }

        /// <summary>
        /// Linear search by community id. Returns null when no table exists.
        /// </summary>
        private clsCommunityTable FindCommunity(String coid)
        {
            for (int i = 0; i < _community.Count(); i++)
            {
                if (_community[i].coid == coid)
                {
                    return _community[i];
                }
            }
            return null;
        }


        /// <summary>
        /// Several list entries can share one live id, so this returns all of them. It returns an
        /// empty array when none match and null if reading the list throws.
        /// </summary>
        public broadcast[] getLiveList(String liveid)
        {
            try
            {
                List<broadcast> ret = new List<broadcast>();
                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    if (((broadcast)_list.Items[i]).liveid == liveid)
                    {
                        ret.Add((broadcast)_list.Items[i]);

                    }
                }
                return ret.ToArray();

            }
            catch { }
            return null;

        }

        public void changeAccount(int userid, int IsPremium)
        {
            // Only the current cast can have its account changed, and only when it has owner info.
            if (_currentCast == null)
            {
                return;
            }
            if (_currentCast.owner == null)
            {
                return;
            }
            _currentCast.changeAccount(userid, IsPremium);
        }

        public broadcast CurrentCast
        {
            get
            {
                return _currentCast;
            }
            // Sets the field directly, so neither the combo nor the tabs move and changeChatStatus
            // is not raised.
            set
            {
                _currentCast = value;

            }
        }


        /// <summary>
        /// reconnect=true first closes every socket. Either way, each cast that still has a socket,
        /// is not marked disconnected and has not ended is watched again from its last comment.
        /// </summary>
        public void checkConnection(bool reconnect)
        {

            List<broadcast> _reconnectList;
            try
            {
                if (_list == null)
                {
                    return;
                }
                if (_list.ComboBox == null)
                {
                    return;
                }
                if (_list.Items.Count <= start_index)
                {
                    return;
                }
                _reconnectList = new List<broadcast>();


                //切断されたものを抽出
                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    broadcast c = (broadcast)_list.Items[i];
                    // Casts of the test community are never closed or reopened here.
                    if (c.default_community.Equals(Const.TESTCommunity))
                    {
                        continue;
                    }

                    if (reconnect)
                    {
                        Utility.printDebug("checkConnection reconnect:true /close");

                        if (c.nicoWebSocket != null)
                        {
                            c.nicoWebSocket.Close();
                        }
                    }

                    // A socket closed just above still counts, since only the socket field and the
                    // flags are checked.
                    if ((c != null) && (c.nicoWebSocket != null) && (c.SetDisconnect == false) && (c.ended_time == 0))
                    {

                        _reconnectList.Add(c);
                    }


                }



                // Runs on a pool thread, so the player-status calls and the 1 s pauses do not
                // block the caller.
                System.Threading.ThreadPool.QueueUserWorkItem(async obj =>
                {
                    //今のソートはliveidで昇順になっている。あてにして良いのだろうか


                    foreach (var cast in _reconnectList.OrderBy(c => c.liveid))
                    {
                        if (cast.default_community.Equals(Const.TESTCommunity))
                        {
                            continue;
                        }
                        var comu = FindCommunity(cast.default_community);
                        if (comu != null)
                        {
                            broadcast b = null;

                            // Player status is fetched at most once a minute per community. On
                            // failure lastCheck becomes MinValue, so the next check tries again.
                            if (comu.lastCheck < DateTime.Now.AddMinutes(-1))
                            {

                                comu.lastCheck = DateTime.Now;


                                b = await Utility.GetPlayerStatus(cast.liveid,false);


                                if (b != null)
                                {
                                    comu.castinfo = b;

                                }
                                else
                                {
                                    comu.lastCheck = DateTime.MinValue;
                                }

                            }
                            else
                            {

                                b = comu.castinfo;
                            }
                            if ((cast != null) && (cast != null))
                            {
                                // Resumes from the last comment received. Watch replaces any
                                // socket the cast still holds.
                                Watch(cast, true);
                            }
                            // One second between casts, so sockets open one after another.
                            Thread.Sleep(1000);
                        }
                    }
                });

            }
            catch { }

        }

        private void NicoWebSocket_DetectEnd(object sender, DetectEndEventArgs e)
        {
            OnDetectEnd(e);
        }

        /// <summary>
        /// Closes every listed socket but leaves SetDisconnect unchanged. If a close raises
        /// CloseSocket, ReConnect's checks decide whether the cast is watched again.
        /// </summary>
        public void closeConnection()
        {
            try
            {
                if (_list == null)
                {
                    return;
                }
                if (_list.ComboBox == null)
                {
                    return;
                }
                if (_list.Items.Count <= start_index)
                {
                    return;
                }
                //切断されたものを抽出
                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    broadcast c = (broadcast)_list.Items[i];
                    if ((c != null) && (c.nicoWebSocket != null))
                    {
                        Utility.printDebug("{0}:{1} {2}を切断します", c.ms_addr, c.ms_port, c.ms_thread);
                        c.nicoWebSocket.Close();
                    }
                }



            }
            catch { }

        }

        delegate int GetSelectedIndexDelegate();
        /// <summary>
        /// Returns -1 when the handle is not created, the control is disposed, the list is missing
        /// or anything throws. Otherwise it returns the combo's index, read on the UI thread.
        /// </summary>
        private int GetSelectedIndex()
        {
            if (InvokeRequired)
            {
                try
                {
                    if (!IsHandleCreated) return -1;
                    if (IsDisposed) return -1;
                    return (int)Invoke(new GetSelectedIndexDelegate(GetSelectedIndex));
                }
                catch { }
                return -1;
            }
            else
            {
                try
                {
                    if (_list == null)
                    {
                        return -1;
                    }
                    if (_list.ComboBox == null)
                    {
                        return -1;
                    }
                    return _list.SelectedIndex;
                }
                catch { }
                return -1;
            }
        }

        delegate void SetComboTextDelegate(string text);
        /// <summary>
        /// Sets the combo's edit text on the UI thread. connectLiveold uses it to put the typed id
        /// back.
        /// </summary>
        private void SetComboText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new SetComboTextDelegate(SetComboText), text);
                return;
            }
            _list.ComboBox.Text = text;
            return;
        }



        public async void connectLive(string lid,AccountList_user user)
        {
            // An unparsable id gives null. By then the fixed entry has already been selected.
            string lvid = Utility.getLiveidFromString(lid);
            SelectConnection = 0;
            if (lvid == null)
            {
                host.ShowStatusMessage("放送IDが不正です");
                return;
            }
            // With multi-connect disabled, a new live id clears every listed broadcast first
            // (forced). A count above 1 means at least one broadcast is listed.
            if (_setting.MultiConnectNotUse && (getConnection(lvid, false) == null) && (_list.Items.Count > 1))
            {
                Utility.DoInvoke(new MethodInvoker(() =>
                {
                    DeleteAllCast(true);
                }), this);
            }
            Utility.printDebug("_semaphore_connectLive before");
            // Waits for any other connectLive to finish. Every return below still passes through
            // finally, which releases it.
            await this._semaphore_connectLive.WaitAsync();
            Utility.printDebug("_semaphore_connectLive");
            try
            {

                // The page is fetched with the chosen account's session, and the cast is built
                // from it.
                var page=await getNiconamaPage(lvid, user.session);
                var cast = new broadcast(page);
                cast.accountList_User = user;

                if (cast.nicoCastPage == null)
                {
                    host.ShowStatusMessage("配信ページが取得できません");
                    return;
                }

                    // A page without a WebSocket URL stops the connect here, so the fallbacks
                    // below always have a page URL to use.
                    if (string.IsNullOrWhiteSpace(cast.nicoCastPage.site.relive.webSocketUrl))
                    {
                    host.ShowStatusMessage("コミュニティ限定か、有料配信です");

                    return;

                }

                
                // The endpoint service comes first. A null result or a 404 falls back to the URL
                // from the page; otherwise the service's URL is used.
                var ws_result= await OAuth2.GetWSEndPoint(this, lvid, user);


                if(ws_result==null)
                {
                    if((cast?.nicoCastPage?.site)!=null)
                    {
                      if(!string.IsNullOrWhiteSpace( cast.nicoCastPage.site.relive.webSocketUrl))   
                      {
                            cast.wsurl = cast.nicoCastPage.site.relive.webSocketUrl;
                        }
                    }else
                    {
                        host.ShowStatusMessage("エラーが発生しました");
                        return;
                    }
                }else
                {
                    if (ws_result.meta.status == "404")
                    {
                        try
                        {
                            if ((cast?.nicoCastPage?.site) != null)
                            {
                                if (!string.IsNullOrWhiteSpace(cast.nicoCastPage.site.relive.webSocketUrl))
                                {
                                    cast.wsurl = cast.nicoCastPage.site.relive.webSocketUrl;
                                }
                            }
                        }
                        catch
                        {
                            host.ShowStatusMessage("WSEndPointでエラー");
                            return;
                        }
                      }else
                      {
                        cast.wsurl = ws_result.data.url;
                      }
                    }

                    //接続する
                    Watch(cast, false);
                    // The socket is already opening when the cast is listed. AddConnection then
                    // selects it, and the status event tells handlers about it.
                    AddConnection(cast);
                    host.ShowStatusMessage("");
                    OnchangeChatStatus(cast);

             

            }
            finally
            {
                _semaphore_connectLive.Release();
                Utility.printDebug("connectlive finally");
            }


        }


        public async void connectLiveold(string lid)
        {
            string lvid = Utility.getLiveidFromString(lid);
            SelectConnection = 0;
            if (lvid == null)
            {
                host.ShowStatusMessage("放送IDが不正です");
                return;
            }
            if (_setting.MultiConnectNotUse && (getConnection(lvid, false) == null) && (_list.Items.Count > 1))
            {
                Utility.DoInvoke(new MethodInvoker(() =>
                {
                    DeleteAllCast(true);
                }), this);
            }
            Utility.printDebug("_semaphore_connectLive before");
            await this._semaphore_connectLive.WaitAsync();
            Utility.printDebug("_semaphore_connectLive");
            try
            {
                broadcast cast = null;
                if (cast == null)
                {
                    host.ShowStatusMessage(Const.TimeOutErr);
                    host.AddTalk(Const.TimeOutErr);
                    return;
                }

                
                    if ((cast.status != "onAir" && cast.status !=  "test" && cast.status != "ENDED" && cast.status != "ON_AIR" && cast.status != "BEFORE_RELEASE") || string.IsNullOrEmpty(cast.nicoCastPage?.site.relive.webSocketUrl))
                    {
                        string msg = "";
                        if (cast.status == "ENDED")
                        {
                            msg = "終了しています";

                        }
                    else if (string.IsNullOrEmpty(cast.nicoCastPage?.site.relive.webSocketUrl))
                    {
                        msg = "コミュニティ限定か、有料配信のため視聴する権限がありません。";
                        }
                        else
                        {
                            msg = cast.status;
                        }

                        host.ShowStatusMessage(msg);
                        host.AddTalk(msg);

                        SetComboText(lid);
                        if (cast.status == "notlogin")
                        {
                            OnNotloginError(null);
                        }

                        return;
                    }
                
                Utility.printDebug("connect lv {0} server {1} port　{2}", cast.liveid, cast.ms_addr, cast.ms_port);


                    Utility.printDebug("connectlive add");
                    cast.nicoWebSocket = new NicoWebSocket();
                    cast.nicoWebSocket.ReceiveChat += chatStream_ReceiveChat;
                    cast.nicoWebSocket.ReceiveChatResult += chatStream_ReceiveChatResult;
                    cast.nicoWebSocket.ConnectServer += chatStream_ConnectServer;
                    cast.nicoWebSocket.ConnectionError += NicoWebSocket_ConnectionError;
                    cast.nicoWebSocket.CloseSocket += NicoWebSocket_CloseSocket;
                    cast.nicoWebSocket.DetectEnd += NicoWebSocket_DetectEnd;
                    host.ShowStatusMessage(string.Format("{0}に接続中・・・", cast.liveid));

                    //接続する
                    cast.nicoWebSocket.Connect(cast, 0);
                    AddConnection(cast);
                    host.ShowStatusMessage("");
                    OnchangeChatStatus(cast);

                


            }
            finally
            {
                _semaphore_connectLive.Release();
                Utility.printDebug("connectlive finally");
            }
        }

        /// <summary>
        /// Opens a new watch socket for the cast, after closing the one it had. With resume the
        /// comments go on after the last one received; when lastno is 0, last_res is used as the
        /// resume point instead.
        /// </summary>
        private void Watch(broadcast cast, bool resume)
        {
            // The same lock ReConnect takes, so a socket is never replaced twice at once.
            lock (this)
            {
                var old = cast.nicoWebSocket;
                if (old != null)
                {
                    // Handlers are removed before the old socket closes, so its close and error
                    // events no longer reach this control.
                    old.ReceiveChat -= chatStream_ReceiveChat;
                    old.ReceiveChatResult -= chatStream_ReceiveChatResult;
                    old.ConnectServer -= chatStream_ConnectServer;
                    old.ConnectionError -= NicoWebSocket_ConnectionError;
                    old.CloseSocket -= NicoWebSocket_CloseSocket;
                    old.DetectEnd -= NicoWebSocket_DetectEnd;
                    old.Close();
                }
                var ws = new NicoWebSocket();
                ws.ReceiveChat += chatStream_ReceiveChat;
                ws.ReceiveChatResult += chatStream_ReceiveChatResult;
                ws.ConnectServer += chatStream_ConnectServer;
                ws.ConnectionError += NicoWebSocket_ConnectionError;
                ws.CloseSocket += NicoWebSocket_CloseSocket;
                ws.DetectEnd += NicoWebSocket_DetectEnd;
                // Set before Connect, so events from the new socket pass ReConnect's sender check.
                cast.nicoWebSocket = ws;
                // With resume, lastno 57 gives 57; lastno 0 with last_res 120 gives 120. Without
                // resume the start point is 0.
                ws.Connect(cast, resume ? ((cast.lastno == 0) ? cast.last_res : cast.lastno) : 0);
            }
        }

        /// <summary>
        /// A socket of a broadcast that is still watched was lost: after a second, while the
        /// network is up, the broadcast is watched again from its last comment.
        /// </summary>
        private async void ReConnect(object sender, broadcast cast)
        {
            // Only the cast's current socket counts. A socket already replaced by Watch, or
            // cleared by Deletecast, is ignored.
            if (cast == null || cast.nicoWebSocket != sender || cast.SetDisconnect || cast.ended_time != 0 || !IsNetworkAvailable) { return; }
            host.ShowStatusMessage(string.Format("{0}に再接続中・・・", cast.liveid));
            await Task.Delay(1000);
            // The watch and comment sockets may both report the loss: only the first reconnects.
            lock (this)
            {
                if (cast.nicoWebSocket != sender || cast.SetDisconnect) { return; }
                Watch(cast, true);
            }
        }

        private void NicoWebSocket_CloseSocket(object sender, CloseWebSockEventArgs e)
        {
            // Deletecast clears the socket field before closing finishes, so a cast without a
            // socket is not reopened.
            if (e.cast == null) { return; }
            if(e.cast.nicoWebSocket == null) { return; }

            ReConnect(sender, e.cast);
        }

        private void NicoWebSocket_ConnectionError(object sender, ConnectionErrorEventArgs e)
        {
            // Every error is reported, but reconnecting happens only when the socket says it needs
            // it.
            OnReceivedError(new ReceivedErrorEventArgs(e.Exception.Message));
            if (((NicoWebSocket)sender).isNeedReConnect)
            {
                ReConnect(sender, e.cast);
            }
        }

        /// <summary>
        /// If the live id is already listed, that entry is selected and its posting ability is
        /// shown. Otherwise the new debug cast is listed and selected. Either way the thread is
        /// returned, or "" if anything throws.
        /// </summary>
        public string connectDebug(string lid, string title, int userid, bool isowner, bool bsp, int premium)
        {
            broadcast cast = new broadcast(lid, title, userid, isowner, bsp, premium);
            if (isowner)
            {
                cast.owner = new ownerInfo(cast, true);
            }

            try
            {
                broadcast cast2 = getConnection(lid, true);
                if (cast2 != null)
                {
                    host.ShowStatusMessage(string.Format("発言{0}", ((cast2.CanPostComment == true) ? "できます" : "できません")));
                    OnchangeChatStatus(cast2);
                    return cast2.ms_thread;

                }
                else
                {
                    Utility.printDebug("connectlive add");
                    AddConnection(cast);

                    return cast.ms_thread;
                }



            }
            catch { }
            return "";

        }


        private void chatStream_ConnectionError(object sender, ConnectionErrorEventArgs e)
        {

            host.ShowFaitalMessage(e.Exception.Message);

        }

        private void chatStream_ConnectServer(object sender, ConnectServerEventArgs e)
        {
            OnReceivedThread(e);
            // Only debug-ticket connects raise a status change here. That lookup returns null when
            // the current cast cannot be found in the list.
            if (e.ticket == Const.debugModeTicket)
            {

                OnchangeChatStatus(getConnection(e.liveid));
            }

        }

        private void chatStream_ReceiveChatResult(object sender, ChatResultReceivedEventArgs e)
        {
            OnReceivedResult(e);

        }

        private void chatStream_ReceiveChat(object sender, ReceivedChatEventArgs e)
        {
            OnReceivedMessage(new ReceivedMessageEventArgs(e.chat,e.LiveId));
        }



        private void client_ReceivedError(object sender, ReceivedErrorEventArgs e)
        {
            OnReceivedError(e);

        }

        /// <summary>
        /// Asks for the current player status. If the broadcast is on air under a new thread, the
        /// old cast gets makesub and the new one is watched and added. Under the same thread, the
        /// old cast is updated when the seat differs.
        /// </summary>
        public async void reConnectCommentServer(broadcast cast)
        {
            host.ShowStatusMessage(string.Format("{0}の放送情報取得中・・・", cast.liveid));
            var newcast = await Utility.GetPlayerStatus(cast.liveid,false);


            if (newcast != null)
            {
                if ((newcast.status == "onAir" ||newcast.status == "ok" || newcast.status == "test" ) )
                {
                    if (newcast.ms_thread != cast.ms_thread)
                    {
                        cast.makesub();


                        // Nothing is added while an entry with this live id is already listed.
                        if (getConnection(newcast.liveid, false) == null)
                        {
                            Watch(newcast, false);
                            broadcast current=host.CurrentCast;
                            // Selection moves to the new cast only when nothing is current or the
                            // current cast is this broadcast. Otherwise AddConnection2 keeps the
                            // selection.
                            if(current==null || current.liveid == cast.liveid)
                            {
                                AddConnection(newcast);
                            }else
                            {

                                AddConnection2(newcast);
                            }
                            host.ShowStatusMessage(string.Format("{0}に接続中・・・", newcast.liveid));

                        }
                        return;
                    }
                    else
                    {
                        if (newcast.room_seetno != cast.room_seetno)
                        {

                            cast.update(newcast);
                        }
                        host.ShowStatusMessage("");

                    }
                    

                }
                else
                {
                    host.ShowStatusMessage(cast.status);
                    host.AddTalk((cast.status));
                }
            }
            else
            {
                host.ShowStatusMessage("配信情報の取得に失敗しました");
                host.AddTalk("配信情報の取得に失敗しました");
            }
            return;
        }

        public bool connectLive(GartaRex.LiveLogInfo live, bool server)
        {

            // A log cast gets room level c and three rooms with ids 0 to 2, and its program times
            // come from the log.
            broadcast cast = new broadcast(live);
            cast.Room = GartaRex.roomLevel.c;
            cast.niconamaProgramInfo = new NiconamaProgramInfo()
            {
                data = new NiconamaProgramInfo_data()
                {
                    beginAt = cast.start_time,
                    endAt = cast.end_time,
                    rooms = new List<NiconamaRoom>() { new NiconamaRoom() { id = 0, name = "1" },
                    new NiconamaRoom() { id = 1, name = "2" },
                    new NiconamaRoom() { id = 2, name = "3" },
                    }
                }
            };

            // sel=true also selects the entry that is already listed before refusing.
            if (getConnection(cast.liveid, true) != null)
            {
                host.ShowStatusMessage("既に接続されています");
                return false;
            }
            // Only a status message is shown; no socket is opened here.
            if (!string.IsNullOrEmpty(live.server) && (live.port != 0) && (server))
            {

                host.ShowStatusMessage(string.Format("{0}に接続中・・・", cast.liveid));

            }
            AddConnection(cast);
            return true;
        }



        delegate void client_DisConnectDelegate(object sender, ConnectStreamEventArgs e);

        private void client_DisConnect(object sender, ConnectStreamEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new client_DisConnectDelegate(client_DisConnect), sender, e);
                return;
            }
        }

        private void client_ReceivedMessage(object sender, ReceivedMessageEventArgs e)
        {
            OnReceivedMessage(e);
        }



        private void client_Connected(object sender, EventArgs e)
        {
            Utility.printDebug("connectlive connected");
            host.ShowStatusMessage("接続できました");
        }



        public delegate broadcast getConnection_delegate(string liveid,bool sel);
        /// <summary>
        /// On the UI thread, returns the first listed broadcast with this id, or the first
        /// broadcast at all when the id is "". With sel it is also selected. Returns null when
        /// nothing matches or anything throws.
        /// </summary>
        public broadcast getConnection(string liveid, bool sel)
        {
            try
            {

                if (this.InvokeRequired)
                {
                    return (broadcast)Invoke(new getConnection_delegate(getConnection), liveid, sel);
                }
                if (_list == null)
                {
                    return null;
                }
                if (_list.ComboBox == null)
                {
                    return null;
                }
                if (_list.Items.Count <= start_index)
                {
                    return null;
                }

                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    if (((broadcast)_list.Items[i]).liveid == liveid || liveid == "")
                    {
                        if (sel)
                        {
                            SetSelectedIndex(i);

                        }
                        return (broadcast)_list.Items[i];

                    }
                }
            }
            catch { }
            return null;
        }

        delegate int getCountCommentMemberdelegate(string liveid);
        /// <summary>
        /// Adds up commentMember over every entry with the id, for example 10 and 5 give 15.
        /// Returns -1 when there is no combo or no broadcast.
        /// </summary>
        public int getCountCommentMember(string liveid)
        {
            if (this.InvokeRequired)
            {
                return (int)Invoke(new getCountCommentMemberdelegate(getCountCommentMember), liveid);
            }
            int sum = 0;
            if (_list.ComboBox == null)
            {
                return -1;
            }
            try
            {
                if (_list.Items.Count <= start_index)
                {
                    return -1;
                }
                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    if (((broadcast)_list.Items[i]).liveid == liveid)
                    {
                        sum += ((broadcast)_list.Items[i]).commentMember;

                    }
                }
            }
            catch { }
            return sum;
        }

        delegate void SetSelectedIndexdelegate(int idx);
        private void SetSelectedIndex(int idx)
        {
            // -1 passes, so callers can clear the selection; lower values are ignored.
            if (idx < -1) return;
            if (InvokeRequired)
            {
                Invoke(new SetSelectedIndexdelegate(SetSelectedIndex),idx);
                return;
            }
            // Selection changes before the control is created are dropped.
            if (!Created) return;
            if(_list.Items==null) return;

            // Clamps past-the-end values, for example 7 with 3 items becomes 2. DeleteAllCast's
            // forced path relies on this.
            if(idx > _list.Items.Count -1)
            {
                idx = _list.Items.Count - 1;
            }
            var before = _currentCast;

            // 0 and -1 both leave no current cast.
            if (idx <= 0)
            {
                _currentCast = null;
            }
            else
            {
                 _currentCast = (broadcast)_list.ComboBox.Items[idx];
            }
            // Set after the current cast, so that the selection events these raise find it set.
            _list.SelectedIndex = idx;

            // Setting the tab raises _tab_SelectedIndexChanged, which calls back here with the
            // same index. That call changes nothing and raises nothing.
            _tab.SelectedIndex = idx;
            // The window shows what is selected: another broadcast, or all of them.
            if (!ReferenceEquals(before, _currentCast))
            {
                OnchangeChatStatus(_currentCast);
            }
            return;
        }

        /// <summary>
        /// URLやリスト選択時
        /// </summary>
        public broadcast getConnection(string liveid)
        {
            // Looks up by id without changing the selection. It gives null when the current cast
            // is not found in the list, even if the id is listed.
            try
            {
                if (SelectConnection == -1)
                {
                    return null;
                }


                if (_list.Items.Count <= start_index)
                {
                    return null;
                }

                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    if (((broadcast)_list.Items[i]).liveid == liveid)
                    {
                        return (broadcast)_list.Items[i];
                    }
                }
            }
            catch { }



            return null;
        }



        /// <summary>
        /// 選択中の切断削除
        /// </summary>
        public void DeleteCurrentCast()
        {
            lock (this)
            {
                // SelectConnection gives 0 for the fixed entry and -1 when the current cast is not
                // listed, and Deletecast turns both into a status message.
                Deletecast(SelectConnection);
            }
        }

        /// <summary>
        /// 放送を指定して削除
        /// </summary>
        /// <param name="cast"></param>
        public void Deletecast(broadcast cast)
        {
            // Matches both thread and live id, so a different thread of the same broadcast is left
            // alone. Each match goes through the two-step Deletecast(int).
            lock (this)
            {
                if (_list == null)
                {
                    return;
                }
                if (_list.ComboBox == null)
                {
                    return;
                }
                if (_list.Items.Count <= start_index)
                {
                    return;
                }
                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    if (((broadcast)_list.Items[i]).ms_thread == cast.ms_thread && ((broadcast)_list.Items[i]).liveid == cast.liveid)
                    {
                        Deletecast(i);

                    }
                }
            }
        }

        /// <summary>
        ///  選択中の切断の削除
        /// </summary>
        public void Deletecast(int selectindex)
        {
            // A cast that still has a socket is only disconnected on this call and stays listed.
            // The next call, when the socket is null, saves its data and removes it.
            if (selectindex == -1)
            {
                host.ShowStatusMessage("選ばれている放送がありませんよー");
                return;
            }
            if (selectindex < start_index)
            {
                host.ShowStatusMessage("全て表示になっているときは停止、削除はできませんよー");
                return;
            }

            if (_list.Items[selectindex] == null)
            {
                host.ShowStatusMessage("選ばれているものは削除できません");
                return;
            }
            //------------------------切断処理------------
            broadcast Cast = (broadcast)_list.Items[selectindex];
  
                
            if(Cast.nicoWebSocket !=null)
            {
                // Marked before Close, so ReConnect ignores the close this causes.
                Cast.SetDisconnect = true;
                Cast.nicoWebSocket.Close();
                

                Cast.nicoWebSocket.ReceiveChat -= chatStream_ReceiveChat;
                Cast.nicoWebSocket.ReceiveChatResult -= chatStream_ReceiveChatResult;
                Cast.nicoWebSocket.ConnectServer -= chatStream_ConnectServer;
                Cast.nicoWebSocket.ConnectionError -= NicoWebSocket_ConnectionError;
                Cast.nicoWebSocket.CloseSocket -= NicoWebSocket_CloseSocket;
                Cast.nicoWebSocket.DetectEnd -= NicoWebSocket_DetectEnd;

                Cast.nicoWebSocket = null;
                host.ShowStatusMessage("切断しました。もういちど切断ボタンを押すと、表示から消去されます");
                OnDisconnect(Cast);
                // Marks the first queued info request of the same community as disconnected, so
                // the worker skips it. The method returns after the first match.
                lock (_ComunityInfoWaitQueue)
                {
                    foreach (var info in _ComunityInfoWaitQueue)
                    {

                        if (info.cast.default_community == Cast.default_community)
                        {
                            info.cast.SetDisconnect = true;
                            return;
                        }

                    }
                }
                return;


            }

            try
            {

                Cast.SetDisconnect = true;

                host.ShowStatusMessage("停止を通知中");

                if (Cast.nicoWebSocket != null)
                {
                    Cast.nicoWebSocket.Close();

                }

                // The NG list is saved under this community id, at ConfigPath\NGtable\<cid>.xml.
                community com = new community(Cast.Coid, Cast.CommunityName, Cast.owner_id);

                if (Cast.NGManager != null) {
                Cast.NGManager.SaveSetting(_setting.ConfigPath +"\\NGtable\\" + com.cid + ".xml");
                Cast.NGManager = null; }

                // Counted while this cast is still listed, so 1 means it is the last one of its
                // community. That value sets the event flag and lets its table go.
                int communityConnectCount = CountCommunityCast(Cast.default_community);
                OnDeleteCast(new DeleteCastEventArgs(Cast.liveid, Cast.default_community, Cast.ms_thread, (communityConnectCount == 1), Cast.room_label != "保存ログ"));

                if (Cast.provider_type != Const.provider_type_official)
                {
                    // Community info is saved unless both NoLogSave and NoUserInfoSave are set.
                    // Official broadcasts are never saved.
                    if(!_setting.NoLogSave || !_setting.NoUserInfoSave)
                    {
                        host.ShowStatusMessage("コミュ情報保存中");
                        userDAO.SaveCommunity(com);

                        if (communityConnectCount == 1)
                        {
                            del_community(Cast.Coid);

                        }
                    }

                }
                // Live info is saved whenever NoUserInfoSave is off, for non-official broadcasts.
                if (( Cast.provider_type != Const.provider_type_official )&& !_setting.NoUserInfoSave)
                {
                    host.ShowStatusMessage("live情報保存中");
                    clsDatabase.SaveLive(Cast);

                }








                int s = selectindex;
                // Item and page are removed at the same index, keeping the two controls aligned.
                // In between, the counts differ, so the draw handler paints nothing.
                _list.Items.RemoveAt(selectindex);
                _tab.TabPages.RemoveAt(selectindex);


                // Selection moves to the previous broadcast. For example, deleting index 3 selects
                // 2; deleting index 1 leaves the selection alone.
                if (s - 1 < start_index)
                {
                    s = start_index;

                }
                else
                {

                    SelectConnection = s - 1;
                }


                // After the selected cast is removed, the getter returns -1, so the fixed entry at
                // 0 is selected.
                if (SelectConnection < start_index)
                {
                    SelectConnection = start_index - 1;
                }
                Utility.printDebug("削除されました");
                host.ShowStatusMessage("");
            }
            catch { }

        }

        /// <summary>
        /// すべて切断＆削除
        /// </summary>
        public void DeleteAllCast(bool force = false)
        {
            // Disconnects, saves and removes every broadcast in two passes, then rebuilds the
            // fixed entry. Without force it does nothing while the fixed entry is selected.
            try
            {
                if (_list == null)
                {
                    return;
                }
                if (_list.Items == null)
                {
                    return;
                }
                if (SelectConnection == -1)
                {
                    return;
                }
                if (SelectConnection < start_index)
                {
                    if (force)
                    {
                        // Selects the last broadcast, since SetSelectedIndex clamps the count, for
                        // example 3 to 2, so the removal below can go ahead.
                        SelectConnection = _list.Items.Count;
                    }
                    else
                    {
                        return;
                    }

                }

                try
                {
                    // First pass: every socket is marked and closed before any is removed, so none
                    // of them triggers a reconnect.
                    for (int idx = start_index; idx < _list.Items.Count; idx++)
                    {
                        try
                        {

                            if (_list == null)
                            {
                                return;
                            }


                            if ((broadcast)_list.Items[idx] != null && ((broadcast)_list.Items[idx]).nicoWebSocket != null)
                            {
                                ((broadcast)_list.Items[idx]).SetDisconnect = true;
                                ((broadcast)_list.Items[idx]).nicoWebSocket.Close();
                            }
                        }
                        catch { }
                    }
                }
                catch { }

                try
                {
                    for (int idx = start_index; idx < _list.Items.Count; idx++)
                    {
                        try
                        {
                            host.ShowStatusMessage("停止を通知中");
                            if (_list == null)
                            {
                                return;
                            }

                            // No entry is removed until the end, so this count still includes
                            // every listed broadcast of that community. The last-of-community flag
                            // is true only for communities with a single entry.
                            int communityConnectCount = CountCommunityCast(((broadcast)_list.Items[idx]).default_community);
                            broadcast closeCast = ((broadcast)_list.Items[idx]);

                            if (((broadcast)_list.Items[idx]).NGManager != null)
                            {
                                ((broadcast)_list.Items[idx]).NGManager.SaveSetting(_setting.ConfigPath +"\\NGtable\\" + closeCast.Coid + ".xml");
                                ((broadcast)_list.Items[idx]).NGManager = null;

                            }

                            OnDeleteCast(new DeleteCastEventArgs(closeCast.liveid, closeCast.default_community, closeCast.ms_thread, communityConnectCount == 1, closeCast.room_label != "保存ログ"));
                            if ((broadcast)_list.Items[idx] != null && ((broadcast)_list.Items[idx]).nicoWebSocket != null)
                            {
                                ((broadcast)_list.Items[idx]).SetDisconnect = true;
                                ((broadcast)_list.Items[idx]).nicoWebSocket.Close();
                            }
                            host.ShowStatusMessage("コミュ情報保存中");
                            if (closeCast.provider_type != Const.provider_type_official)
                            {
                                if (!_setting.NoUserInfoSave || !_setting.NoLogSave)
                                {
                                    userDAO.SaveCommunity(closeCast.Coid, closeCast.CommunityName, closeCast.owner_id);

                                    del_community(((broadcast)_list.Items[idx]).Coid);


                                }
                            }
                            host.ShowStatusMessage("live情報保存中");
                            if ((closeCast.provider_type != Const.provider_type_official)&& !_setting.NoUserInfoSave )
                            {
                                clsDatabase.SaveLive(closeCast);

                            }
                      
                        }
                        catch { }
                    }
                }
                catch { }


                // Both controls go back to the fixed entry alone. Selecting 0 clears the current
                // cast through SetSelectedIndex.
                _list.Items.Clear();
                _list.Items.Add("すべて");
                _tab.TabPages.Clear();
                _tab.TabPages.Add("すべて");
                _tab.TabPages[_tab.TabPages.Count - 1].UseVisualStyleBackColor = false;

                start_index = _list.Items.Count;
                _list.SelectedIndex = 0;

            }
            catch { }
            host.ShowStatusMessage("");

        }






        /// <summary>
        /// 指定したcoidの切断中放送の数を数える
        /// </summary>
        /// <param name="coid"></param>
        /// <returns></returns>
        public int CountCommunityCast(String coid)
        {
            // Counts every listed broadcast with this Coid, whatever its connection state. The
            // caller's own entry is included.
            int count = 0;

            for (int i = start_index; i < _list.Items.Count; i++)
            {
                if (((broadcast)_list.Items[i]).Coid == coid)
                {
                    count++;
                }
            }
            return count;

        }

        private void del_community(string coid)
        {
            // Removes only the first table with this id.
            for (int i = 0; i < _community.Count(); i++)
            {
                clsCommunityTable comu = _community[i];
                if (comu.coid == coid)
                {
                    _community.Remove(comu);

                    return;

                }
            }
        }

        delegate void changeWrapdelegate();
        public void changeWrap()
        {
            if (InvokeRequired)
            {
                Invoke(new changeWrapdelegate(changeWrap));
                return;
            }

            if (_list.ComboBox == null)
            {
                return;
            }
            try
            {
                if (_list.Items.Count <= start_index)
                {
                    return;
                }

                // Every listed broadcast that has a message form gets the wrap toggled on its grid
                // named chatGridView1.
                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    if (((broadcast)_list.Items[i]).MessageFrm != null)
                    {
                        ((ChatGridView)((broadcast)_list.Items[i]).MessageFrm.Controls["chatGridView1"]).changeWrap();
                    }

                }
            }
            catch { }



        }

        public broadcast[] getConnectingCasts()
        {
            // Broadcasts whose ended_time is still 0. On an exception it returns whatever was
            // gathered up to that point.
            List<broadcast> ret = new List<broadcast>();
            try
            {
                for (int i = start_index; i < _list.Items.Count; i++)
                {
                    if (((broadcast)_list.Items[i]).ended_time == 0)
                    {
                        ret.Add((broadcast)_list.Items[i]);
                    }

                }
            }
            catch { }


            return ret.ToArray();
        }


        #region コンポーネント デザイナーで生成されたコード 

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容 
        /// コード エディタで変更しないでください。 
        /// </summary> 
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // clsConnectionManager
            // 
            this.Name = "clsConnectionManager";
            this.Size = new System.Drawing.Size(263, 86);
            this.ResumeLayout(false);

        }
        #endregion コンポーネント デザイナーで生成されたコード 

        /// <summary>
        /// Connects nothing itself. It returns true only when the network is up, the id parses and
        /// the player status is one of the accepted values. lastLive is recorded before the status
        /// is checked.
        /// </summary>
        public async Task<bool> ConnectLivestream(string id)
        {
            if (!IsNetworkAvailable)
            {
                return false;
            }
            string lvid = Utility.getLiveidFromString(id);
            _setting.lastLive = lvid;
            if (!string.IsNullOrEmpty(lvid))
            {
                broadcast cast = await Utility.GetPlayerStatus(lvid,false);

                if (cast != null)
                {
                    if (!(cast.status == "onAir" || cast.status == "ok" || cast.status == "test" ))
                    {
                        host.ShowFaitalMessage(cast.status);
                        host.AddTalk((cast.status));
                        return false;
                    }


                }
                else
                {
                    host.ShowStatusMessage("サーバーに障害が発生しているため、接続できません");
                    host.AddTalk("サーバーに障害が発生しているため、接続できません");
                    return false;
                }
            }
            else { return false; }
            return true;
        }
        #region IDisposable 

        /// <summary>
        /// DeleteAllCast runs unforced, so nothing is removed while the fixed entry is selected.
        /// Afterwards the methods that check _list for null return early.
        /// </summary>
        void IDisposable.Dispose()
        {
            DeleteAllCast();
            _list = null;
        }

        #endregion 
    }
}
