/*
 * Keeps the comment lists, the settings and the panel state of a chat grid, and provides the entry
 * points for adding, filtering and loading. AddRange appends every incoming comment to _chatsAll.
 * Each one that passes isTarget is also appended to _chats, and the grid's row count always
 * follows _chats.Count. SetFilter rebuilds _chats from _chatsAll using the filter fields, and
 * RemoveThread trims every list for one thread. Setting1 must be assigned before AddRange runs,
 * because AddRange reads _setting.AddMode. Public methods that touch controls first re-enter
 * themselves on the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GartaRex;
using nicoView2.data;
using valrodexPlugin2;

namespace nicoView2
{
    /// <summary>
    /// The grid's state, its settings, and the add/filter/load part the other files call.
    /// </summary>
    public partial class ChatGridView : UserControl
    {
        // 最小化したときのアイコンの大きさ
        const int iconsize = 18;

        //表示しているコメントと全コメント
        List<chat> _chats = new List<chat>();
        /// <summary>
        /// _chatsAll keeps every comment received, in arrival order, and _chats is the filtered
        /// subset whose index equals the grid row (GetSelectedChat maps a row back through
        /// getChat).
        /// </summary>
        List<chat> _chatsAll = new List<chat>();
        /// <summary>
        /// An empty list means no filtering. The first entry drives the info panel and the
        /// HeartBeat event. SetFilter stores the caller's list itself, so RemoveThread also shrinks
        /// that caller's list.
        /// </summary>
        public List<broadcast> FilterThreads = new List<broadcast>();
        /// <summary>
        /// When true, comments from other rooms of the same liveid pass isTarget as well.
        /// _allThreads lets every comment through.
        /// </summary>
        bool _allStand = true;
        bool _allThreads;

        AppSetting _setting;
        StyleSetting _styleSetting;
        IPluginHost _host;
        public MessageSetting messageSetting;
        public UserDAO userDAO;
        public bool masterView;
        public bool windowMove;
        public ToolStripMenuItem 統計情報ToolStripMenuItem;

        List<sub.UserInfo> _userInfoWindow = new List<sub.UserInfo>();
        Queue<nameGetterItem> _thumbQueue = new Queue<nameGetterItem>();
        System.Threading.Timer getImageTimer;
        // 名前・サムネ取得を一つずつにする(作るのは一度だけ)
        System.Threading.Mutex dataMtx;
        int getImageCount;

        PanelState _state = PanelState.Hide;
        bool showAfterAttch;
        bool mousebtn;
        int _splitterDistance;
        int _savepos;
        int _saveThread;
        string _savefindChat = "";
        int second;
        string _infoSettingPath;
        /// <summary>
        /// Starts at construction time, so the first HeartBeat can fire no earlier than 60 seconds
        /// after the control is created.
        /// </summary>
        DateTime _lastHeartBeat = DateTime.Now;

        Font defaultFont = Control.DefaultFont;
        Image noImage;
        /// <summary>
        /// Static, so a single 1x1 bitmap is shared by every instance.
        /// </summary>
        static readonly Image blankImage = new Bitmap(1, 1);
        Image info_syoken, info_ippan, info_premium, info_system, info_owner, info_BSP, info_184,
            info_iphone, info_ipod, info_docomo, info_softbank, info_kddi, info_member;
        sub.MarketBrowser mb;

        public event AlertConfigureEventHandler AlertConfigure;
        public event EventHandler<sub.LogViewEventArgs> eOpenLive;
        /// <summary>60秒ごとに表示中の放送の来場者数・コメント数を知らせる</summary>
        public event EventHandler<HeartBeatEventArgs> HeartBeat;
        /// <summary>
        /// Hides Control.DoubleClick with a typed event. Code holding the control as a plain
        /// Control subscribes to the base event instead and never sees these calls.
        /// </summary>
        public new event DoubleClickUserEventHandler DoubleClick;

        public ChatGridView()
        {
            InitializeComponent();
            // Takes the designer's value so that SaveSetting writes a valid splitter position even
            // when no setting file was ever loaded.
            _splitterDistance = castInfoPanel.SplitterDistance;
            mb = new sub.MarketBrowser();

            // パネル状態のアイコン 0:最小化(下向き) 1:表示(上向き)
            foreach (var down in new[] { true, false })
            {
                var bmp = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(bmp))
                {
                    g.FillPolygon(Brushes.Gray, down
                        ? new[] { new Point(3, 5), new Point(13, 5), new Point(8, 11) }
                        : new[] { new Point(3, 11), new Point(13, 11), new Point(8, 5) });
                }
                imageList1.Images.Add(bmp);
            }
            // Index 1 is the up arrow, so the panel starts out marked as shown.
            statusPanelIcon.ImageIndex = 1;
            // Mono is detected by the presence of the Mono.Runtime type. Only there does the
            // hand-made tooltip handler get attached.
            if (Type.GetType("Mono.Runtime") != null) bufferedDataGridView1.CellMouseEnter += monoCellToolTip;
            // Mono starts editing on a click whatever EditMode says: only 選んでコピー (CellEdit, which selects by cell) edits
            bufferedDataGridView1.CellBeginEdit += (s, e) => e.Cancel = bufferedDataGridView1.SelectionMode != DataGridViewSelectionMode.CellSelect;

            //カラムの表示切替メニュー
            foreach (DataGridViewColumn col in bufferedDataGridView1.Columns)
            {
                // Tag holds the column, so both the CheckedChanged handler and the Opening handler
                // can reach the column without searching by name.
                var item = new ToolStripMenuItem(col.HeaderText) { Tag = col, CheckOnClick = true, Checked = col.Visible };
                item.CheckedChanged += (s, e) => ((DataGridViewColumn)item.Tag).Visible = item.Checked;
                chatHeaderselectmenu.Items.Add(item);
            }

            //属性アイコンは実行ファイルと同じ場所から
            string dir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // checkLoad returns null for a missing or unreadable file, so an absent icon leaves
            // its field null instead of throwing.
            info_syoken = checkLoad(Path.Combine(dir, "info_syoken.png"));
            info_ippan = checkLoad(Path.Combine(dir, "info_ippan.png"));
            info_premium = checkLoad(Path.Combine(dir, "info_premium.png"));
            info_system = checkLoad(Path.Combine(dir, "info_system.png"));
            info_owner = checkLoad(Path.Combine(dir, "info_owner.png"));
            info_BSP = checkLoad(Path.Combine(dir, "info_BSP.png"));
            info_184 = checkLoad(Path.Combine(dir, "info_184.png"));
            info_iphone = checkLoad(Path.Combine(dir, "info_iphone.png"));
            info_ipod = checkLoad(Path.Combine(dir, "info_ipod.png"));
            info_docomo = checkLoad(Path.Combine(dir, "info_docomo.png"));
            info_softbank = checkLoad(Path.Combine(dir, "info_softbank.png"));
            info_kddi = checkLoad(Path.Combine(dir, "info_kddi.png"));
            info_member = checkLoad(Path.Combine(dir, "info_member.png"));
        }

        #region 設定
        public IPluginHost host
        {
            get { return _host; }
            set { _host = value; }
        }

        bool IsNetworkAvailable
        {
            get { return _host.IsNetworkAvailable; }
        }

        public StyleSetting styleSetting
        {
            get { return _styleSetting; }
            set { _styleSetting = value; }
        }

        /// <summary>
        /// 設定。代入すると壁紙の設定をグリッドに反映する
        /// </summary>
        public AppSetting Setting1
        {
            get { return _setting; }
            set
            {
                _setting = value;
                // The wall image is enabled only when it is not turned off and the file exists.
                // backImage can still be null if checkLoad cannot decode the file.
                bufferedDataGridView1.wallImageEnable = !_setting.NotUseWallImage && File.Exists(_setting.wallImage);
                bufferedDataGridView1.backImage = bufferedDataGridView1.wallImageEnable ? checkLoad(_setting.wallImage) : null;
                bufferedDataGridView1.BackImageLayout = _setting.wallImageImageLayout;
                bufferedDataGridView1.backImageluminance = _setting.wallImageluminance;
                bufferedDataGridView1.BackColorFromImage = _setting.wallBackColorFromImage;
                bufferedDataGridView1.BackgroundColor = _setting.wallBackColor;
            }
        }

        public Font ChatFont
        {
            get { return bufferedDataGridView1.Font; }
            set
            {
                bufferedDataGridView1.Font = value;
                //行の高さは測りなおす
                foreach (var c in _chatsAll) c.TextHeight = 0;
                bufferedDataGridView1.Refresh();
            }
        }

        /// <summary>
        /// 放送情報パネルを出すか(別窓では出さない)
        /// </summary>
        public bool DisplayCastInfoPanel
        {
            set { castInfoPanel.Visible = value; }
        }

        /// <summary>
        /// カラムの幅・順序・表示・見出し・寄せ、フォントと情報パネルの幅を読む
        /// </summary>
        public void LoadSetting(string fname)
        {
            // Invoke is synchronous, so the caller returns only after the settings are applied on
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new LoadSetting_delegate(LoadSetting), new object[] { fname });
                return;
            }
            if (!File.Exists(fname)) return;
            XElement xml = XElement.Load(fname);
            // Columns are applied in ascending order of their saved display index. A file whose
            // columns are missing index, width or visible throws, because the explicit int and
            // bool casts of a null attribute throw.
            foreach (XElement col in xml.Elements("column").OrderBy(c => (int)c.Attribute("index")))
            {
                string name = (string)col.Attribute("name");
                DataGridViewColumn column = bufferedDataGridView1.Columns[name];
                // Unknown column names are skipped, so a file written for a different column set
                // still applies the columns that match.
                if (column == null) continue;
                bufferedDataGridView1.setColStatus(name, (int)col.Attribute("width"), (int)col.Attribute("index"), (bool)col.Attribute("visible"));
                column.HeaderText = (string)col.Attribute("header");
                // align holds an enum name such as "MiddleLeft", written by SaveSetting.
                column.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)Enum.Parse(typeof(DataGridViewContentAlignment), (string)col.Attribute("align"));
                column.HeaderCell.Style.Alignment = (DataGridViewContentAlignment)Enum.Parse(typeof(DataGridViewContentAlignment), (string)col.Attribute("headerAlign"));
            }
            XElement font = xml.Element("font");
            if (font != null)
            {
                // Size is stored in points and this Font constructor defaults to points, so the
                // size round-trips. The style is saved as text such as "Bold, Italic", which
                // Enum.Parse reads back as the combined flags.
                ChatFont = new Font((string)font.Attribute("name"), (float)font.Attribute("size"), (FontStyle)Enum.Parse(typeof(FontStyle), (string)font.Attribute("style")));
            }
            XElement splitter = xml.Element("splitter");
            if (splitter != null)
            {
                // The value is kept even when applying it fails, so SaveSetting writes it back
                // unchanged instead of losing it.
                _splitterDistance = (int)splitter;
                // Setting SplitterDistance can throw when the value does not fit the panel's
                // current size. The error is swallowed and the designer position stays.
                try
                {
                    castInfoPanel.SplitterDistance = _splitterDistance;
                }
                catch { }
            }
        }

        public void SaveSetting(string fname)
        {
            XElement xml = new XElement("chatGridView");
            foreach (DataGridViewColumn col in bufferedDataGridView1.Columns)
            {
                xml.Add(new XElement("column",
                    new XAttribute("name", col.Name),
                    new XAttribute("width", col.Width),
                    new XAttribute("index", col.DisplayIndex),
                    new XAttribute("visible", col.Visible),
                    new XAttribute("header", col.HeaderText),
                    new XAttribute("align", col.DefaultCellStyle.Alignment),
                    new XAttribute("headerAlign", col.HeaderCell.Style.Alignment)));
            }
            Font f = ChatFont;
            // SizeInPoints is used so that LoadSetting's point-based constructor restores the same
            // size.
            xml.Add(new XElement("font", new XAttribute("name", f.Name), new XAttribute("size", f.SizeInPoints), new XAttribute("style", f.Style)));
            xml.Add(new XElement("splitter", _splitterDistance));
            xml.Save(fname);
        }

        /// <summary>
        /// 放送情報パネルの並び順と表示を読む
        /// </summary>
        public void LoadInfoSetting(string fname)
        {
            // The path is remembered even when the file does not exist yet, so the parameterless
            // SaveInfoSetting later creates it there.
            _infoSettingPath = fname;
            if (!File.Exists(fname)) return;
            setCastInfo(XElement.Load(fname));
        }

        public void SaveInfoSetting(string fname, XElement castinfo)
        {
            _infoSettingPath = fname;
            castinfo.Save(fname);
        }

        /// <summary>
        /// 今の並び順を読み込んだファイルへ書く
        /// </summary>
        public void SaveInfoSetting()
        {
            // Needs a path from LoadInfoSetting or the two-argument overload first, since
            // _infoSettingPath starts out null.
            SaveInfoSetting(_infoSettingPath, getCastInfo());
        }

        private void chatHeaderselectmenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Text and check state are refreshed on every opening because LoadSetting can rename
            // headers and change visibility after the menu was built. Every item here is a
            // ToolStripMenuItem added by the constructor.
            foreach (ToolStripMenuItem item in chatHeaderselectmenu.Items)
            {
                var col = (DataGridViewColumn)item.Tag;
                item.Text = col.HeaderText;
                item.Checked = col.Visible;
            }
        }

        Image checkLoad(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            try
            {
                // The file is read into memory so it is not kept locked. The MemoryStream is not
                // disposed because an Image created from a stream needs that stream for its
                // lifetime.
                return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region コメント追加・フィルター
        /// <summary>
        /// コメントを追加する。表示中の放送のものは表示し、最新を見ていたなら最新へ送る
        /// </summary>
        public void AddRange(chat[] logs)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddRange_delegate(AddRange), new object[] { logs });
                return;
            }
            var grid = bufferedDataGridView1;
            // This is decided before the new rows are added. With AddMode, newest rows are at the
            // top, and index 0 or -1 (no rows) counts as newest. Otherwise the bottom must be
            // visible: for example, 100 rows with first row 80 and 20 displayed gives 80+20 >=
            // 100, so the grid follows; first row 79 gives 99, so the reader's position is kept.
            bool newest = _setting.AddMode ? grid.FirstDisplayedScrollingRowIndex <= 0
                : grid.RowCount == 0 || grid.FirstDisplayedScrollingRowIndex + grid.DisplayedRowCount(true) >= grid.RowCount;
            _chatsAll.AddRange(logs);
            foreach (chat c in logs)
            {
                if (isTarget(c)) _chats.Add(c);
                // addUserMessage runs for every comment, including those the filter hides.
                addUserMessage(c);
            }
            // The row count is set once after the loop instead of once per comment.
            grid.RowCount = _chats.Count;
            if (newest) GotoNewMessage();
        }

        public void SetFilter(broadcast cast, bool allstand = true)
        {
            // all is false, so only this broadcast (plus its sibling rooms when allstand is true)
            // is shown.
            SetFilter(new List<broadcast> { cast }, allstand, false);
        }

        /// <summary>
        /// 表示する放送を決める
        /// </summary>
        /// <param name="allstand">同じ放送の他の部屋も表示する</param>
        /// <param name="all">すべての放送を表示する</param>
        public void SetFilter(List<broadcast> filter, bool allstand, bool all)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetFilterDelegate(SetFilter), new object[] { filter, allstand, all });
                return;
            }
            FilterThreads = filter;
            _allStand = allstand;
            _allThreads = all;
            // This rebuilds from _chatsAll, so comments hidden by an earlier filter come back in
            // their arrival order.
            _chats = _chatsAll.Where(isTarget).ToList();
            bufferedDataGridView1.RowCount = _chats.Count;
            // With an empty filter everything is shown, and the info panel keeps whatever it
            // displayed before.
            if (FilterThreads.Count != 0)
            {
                broadcast cast = FilterThreads[0];
                castinfo_title.Text = cast.title;
                castinfo_comuName.Text = cast.CommunityName;
                castinfo_caster.Text = cast.MasterName;
                // The icon is fetched on a thread-pool thread and assigned back on the UI thread.
                // An empty IconUrl clears the picture.
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    Image icon = string.IsNullOrEmpty(cast.IconUrl) ? null : Utility.checkCache(cast.Coid, cast.IconUrl, _setting.IconCachePath, true);
                    Utility.DoInvoke(new MethodInvoker(() => { castinfo_icon.Image = icon; }), this);
                });
                ShowFull();
            }
            // This jumps to the newest comment regardless of where the reader was scrolled.
            GotoNewMessage();
        }

        /// <summary>
        /// スレッドのコメントと絞り込みを外す(別窓に移すとき)
        /// </summary>
        public void RemoveThread(string thread)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new RemoveThreadDelegate(RemoveThread), new object[] { thread });
                return;
            }
            // The comment lists match on Thread, while FilterThreads matches broadcasts on
            // ms_thread.
            _chatsAll.RemoveAll(c => c.Thread == thread);
            _chats.RemoveAll(c => c.Thread == thread);
            FilterThreads.RemoveAll(c => c.ms_thread == thread);
            bufferedDataGridView1.RowCount = _chats.Count;
        }

        bool isTarget(chat c)
        {
            // Comments with no thread pass under every filter.
            if (_allThreads || FilterThreads.Count == 0 || string.IsNullOrEmpty(c.Thread)) return true;
            foreach (broadcast cast in FilterThreads)
            {
                if (c.Thread == cast.ms_thread) return true;
                // Example: the filter holds room A of liveid X. A room-B comment whose cast.liveid
                // is X is shown when _allStand is true and hidden otherwise.
                if (_allStand && c.cast != null && c.cast.liveid == cast.liveid) return true;
            }
            return false;
        }
        #endregion

        #region 選択
        public chat GetSelectedChat()
        {
            if (this.InvokeRequired)
            {
                return (chat)this.Invoke(new GetSelectedChatDelegate(GetSelectedChat));
            }
            if (bufferedDataGridView1.SelectedCells.Count == 0) return null;
            int row = bufferedDataGridView1.SelectedCells[0].RowIndex;
            // This guards against a selection that outlived a filter change which shrank _chats.
            if (row < 0 || _chats.Count <= row) return null;
            return getChat(row);
        }

        public string GetSelectCellText()
        {
            DataGridViewCell cell = bufferedDataGridView1.CurrentCell;
            // Image cells such as icons give an empty string rather than the image's type name.
            if (cell == null || cell.Value == null || cell.Value is Image) return "";
            return cell.Value.ToString();
        }

        public string GetSelectCellColName()
        {
            DataGridViewCell cell = bufferedDataGridView1.CurrentCell;
            return cell == null ? null : cell.OwningColumn.Name;
        }
        #endregion

        #region イベント
        protected void OnDoubleClick(DoubleClickUserEventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        protected void OnOpenLive(string thread, string id, int no)
        {
            eOpenLive?.Invoke(this, new sub.LogViewEventArgs(thread, id, no));
        }

        protected void OnAlertConfigure(CommuninyInfoEventArgs e)
        {
            AlertConfigure?.Invoke(this, e);
        }

        private void heartBeat_Tick(object sender, EventArgs e)
        {
            // Reports only the first filtered broadcast, and only while it has no ended_time and
            // is not labelled as a saved log.
            if (FilterThreads.Count == 0 || FilterThreads[0].ended_time != 0 || FilterThreads[0].room_label == "保存ログ") return;
            // The tick can come more often than 60 seconds. For example, a tick 30 seconds after
            // the last report is skipped.
            if ((DateTime.Now - _lastHeartBeat).TotalSeconds < 60) return;
            _lastHeartBeat = DateTime.Now;
            HeartBeat?.Invoke(this, new HeartBeatEventArgs(new HeartBeatInfo(FilterThreads[0]), FilterThreads[0]));
        }

        /// <summary>
        /// Mono's grid raises no CellToolTipTextNeeded and shows no cell tooltip: the text is asked
        /// for as the mouse enters a cell (Mono's arguments take the text, the row and the column) and shown by toolTip1.
        /// </summary>
        private void monoCellToolTip(object sender, DataGridViewCellEventArgs e)
        {
            // The constructor is non-public, so it is called through reflection. The regular
            // handler then fills in the text, so Mono and .NET show the same tooltip.
            var args = (DataGridViewCellToolTipTextNeededEventArgs)Activator.CreateInstance(typeof(DataGridViewCellToolTipTextNeededEventArgs),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { "", e.RowIndex, e.ColumnIndex }, null);
            bufferedDataGridView1_CellToolTipTextNeeded(sender, args);
            // This runs before the empty check, so a cell with no text replaces the previous
            // cell's tooltip with nothing.
            toolTip1.SetToolTip(bufferedDataGridView1, args.ToolTipText);
            if (string.IsNullOrEmpty(args.ToolTipText)) return;
            Point at = bufferedDataGridView1.PointToClient(Cursor.Position);
            // The tip appears 12 and 16 pixels right of and below the cursor and stays for 5000
            // ms.
            toolTip1.Show(args.ToolTipText, bufferedDataGridView1, at.X + 12, at.Y + 16, 5000);
        }

        /// <summary>
        /// 名前・サムネ取得の進み具合
        /// </summary>
        public void ShowInfo2(string msg)
        {
            if (this.InvokeRequired)
            {
                // Invoke can throw when the control is disposed or its handle is gone while a
                // background job is still reporting. The message is then dropped.
                try
                {
                    this.Invoke(new ShowInfo2Delegate(ShowInfo2), new object[] { msg });
                }
                catch { }
                return;
            }
            castinfo_info2.Text = msg;
        }
        #endregion
    }
}
