/*
 * Shows logged live broadcasts and communities in one form: SetLogInfo stores both arrays, fills
 * the list view with every live, fills the community list box and starts a worker thread that
 * loads community icons into two image lists keyed by community id. The single list view is shared
 * by a live layout and a community layout, and shiftListViewMode swaps the column headers and
 * sorter between them while _viewmode records which one is active. Selection, double-click and
 * view-style handlers read subitems by fixed column index, so they depend on _viewmode. Tile view
 * adds label prefixes to subitem texts, and switching back strips them by fixed character counts.
 * On closing, the form stops the icon thread, writes column widths back to the settings and raises
 * eFormClosing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GartaRex;
using System.Drawing;
using System.Threading;

namespace nicoView2.sub
{
    public class Logviewer : Form
    {
        /// <summary>
        /// Live rows and community rows handed in by SetLogInfo; both must be non-null before any
        /// listing method runs, since every loop reads their Length.
        /// </summary>
        LiveLogInfo[] _liveInfos;
        CommunityLogInfo[] _communityInfos;
        /// <summary>
        /// Community id whose lives are listed, or null when all lives or the community list are
        /// shown.
        /// </summary>
        string _filterID;
        /// <summary>
        /// Starts as All, which uses the live columns, so InitListView attaches the live headers
        /// and sorter first.
        /// </summary>
        ViewMode _viewmode = ViewMode.All;
        AppSetting _setting;
        /// <summary>
        /// Both header sets live for the whole form so their widths survive layout swaps and can be
        /// saved on closing.
        /// </summary>
        ColumnHeader[] _liveColumnHeaders;
        ColumnHeader[] _comuColumnHeaders;
        /// <summary>
        /// Worker started by asyncImageLoading; it is aborted on closing if still running.
        /// </summary>
        Thread _thumbCollectThread;
        ListViewItemComparer _liveItemSorter;
        ListViewItemComparer _comuItemSorter;

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private ListBox listBox1;
        private Panel panel2;
        private Panel panel1;
        private Button button2;
        private Button button1;
        private Panel panel3;
        private BufferedListView bufferedListView1;
        private PictureBox pictureBox1;
        private ImageList imageList1;
        private ImageList imageList2;
        private Label comuLabel;
        private Label liveLabel;
        private Button button3;
        private WikiLinkLabel wikiLinkLabel9;

        /// <summary>
        /// Live and All both use the live column layout (Live is one community's lives, All is
        /// every live); only Community uses the community layout.
        /// </summary>
        private enum ViewMode
        {
            Live,
            Community,
            All
        }

        public event EventHandler<LogViewEventArgs> eDeleteCommunity;
        public event EventHandler<LogViewEventArgs> eDeleteLive;
        public event EventHandler eFormClosing;
        public event EventHandler<LogViewEventArgs> eOpenLive;

        /// <summary>
        /// Settings are stored before InitListView, which reads saved column widths from them.
        /// </summary>
        public Logviewer(AppSetting obj)
        {
            _setting = obj;
            InitializeComponent();
            InitListView();

        }

        void OnDeleteCommunity(string id)
        {
            if (eDeleteCommunity != null)
            {
                eDeleteCommunity(this, new LogViewEventArgs(id));
            }
        }

        void OnOpenLive(string thread, string lid)
        {
            if (eOpenLive != null)
            {
                // The chat number is always passed as 0 here.
                eOpenLive(this, new LogViewEventArgs(thread, lid,0));
            }
        }

        /// <summary>
        /// Order matters: showAllItem builds the live rows, the list box is then filled, and icon
        /// loading starts last because it walks _communityInfos on another thread.
        /// </summary>
        public void SetLogInfo(LiveLogInfo[] l, CommunityLogInfo[] c)
        {
            _liveInfos = l;
            _communityInfos = c;

            showAllItem();
            initializeCommunityListBox();
            asyncImageLoading();


        }

        /// <summary>
        /// Builds both header sets and sorters once; the ComparerMode arrays must stay the same
        /// length and order as their header texts, because the sorter picks a mode by column index.
        /// </summary>
        private void InitListView()
        {
            
            // ライブ情報用リストヘッダー
            string[] rows = new string[] { "LiveId", "LiveName", "CommunityName", "Comment", "User", "Date",
                                           "Community","Thread"};
            _liveColumnHeaders = new ColumnHeader[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                _liveColumnHeaders[i] = new ColumnHeader();
                _liveColumnHeaders[i].Text = rows[i];
                _liveColumnHeaders[i].Width = 100;
            }

            // Live columns 6 and 7 use Logviewh12 and Logviewh13, matching the keys
            // Logviewer_FormClosing saves to, so each width returns to the same column.
            _liveColumnHeaders[0].Width = _setting.Logviewh01;
            _liveColumnHeaders[1].Width = _setting.Logviewh02;
            _liveColumnHeaders[2].Width = _setting.Logviewh03;
            _liveColumnHeaders[3].Width = _setting.Logviewh04;
            _liveColumnHeaders[4].Width = _setting.Logviewh05;
            _liveColumnHeaders[5].Width = _setting.Logviewh06;
            _liveColumnHeaders[6].Width = _setting.Logviewh12;
            _liveColumnHeaders[7].Width = _setting.Logviewh13;

            _liveItemSorter = new ListViewItemComparer();
            _liveItemSorter.ColumnModes = new ListViewItemComparer.ComparerMode[]{
                ListViewItemComparer.ComparerMode.Id,
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.Integer,
                ListViewItemComparer.ComparerMode.Integer,
                ListViewItemComparer.ComparerMode.DateTime,
                ListViewItemComparer.ComparerMode.Id,
                ListViewItemComparer.ComparerMode.String
            };
            _liveItemSorter.Order = SortOrder.Ascending;
            _liveItemSorter.Column = 0;


            // コミュ一覧用リストヘッダー
            rows = new string[] { "CommunityID", "コミュニティ名", "最後の放送", "放送回数", "最終放送日" };
            _comuColumnHeaders = new ColumnHeader[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                _comuColumnHeaders[i] = new ColumnHeader();
                _comuColumnHeaders[i].Text = rows[i];
                _comuColumnHeaders[i].Width = 100;
            }

            _comuColumnHeaders[0].Width = _setting.Logviewh07;
            _comuColumnHeaders[1].Width = _setting.Logviewh08;
            _comuColumnHeaders[2].Width = _setting.Logviewh09;
            _comuColumnHeaders[3].Width = _setting.Logviewh10;
            _comuColumnHeaders[4].Width = _setting.Logviewh11;

            _comuItemSorter = new ListViewItemComparer();
            _comuItemSorter.ColumnModes = new ListViewItemComparer.ComparerMode[]{
                ListViewItemComparer.ComparerMode.Id,
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.Integer,
                ListViewItemComparer.ComparerMode.DateTime
            };
            // Communities sort on column 4, the last broadcast date, newest first; lives start
            // ascending on the live id.
            _comuItemSorter.Order = SortOrder.Descending;
            _comuItemSorter.Column = 4;

            bufferedListView1.Columns.AddRange(_liveColumnHeaders);
            bufferedListView1.ListViewItemSorter = _liveItemSorter;
        }

        private delegate void showAllItemdelegate();

        /// <summary>
        /// May be called from the running dialog's callback, so it re-invokes itself on the UI
        /// thread when needed. Rows are added to whatever the list already holds; button1_Click
        /// clears it first through resetListView.
        /// </summary>
        private void showAllItem()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new showAllItemdelegate(showAllItem));
                return;
            }

            shiftListViewMode(ViewMode.All);
            _filterID = null;

            bufferedListView1.SuspendLayout();
            for (int i = 0; i < _liveInfos.Length; i++)
            {
                createLiveDetailItem(_liveInfos[i]);
            }
            // Sorting runs on the plain texts; tile prefixes are added only afterwards so the
            // shown texts match the current view.
            bufferedListView1.Sort();
            if (bufferedListView1.View == View.Tile)
            {
                changeLiveItemToTile();
            }
            bufferedListView1.ResumeLayout();
        }


        /// <summary>
        /// Headers are swapped only when entering or leaving Community; for example All to Live
        /// keeps the live headers and sorter and just updates _viewmode.
        /// </summary>
        private void shiftListViewMode(ViewMode mode)
        {
            if (mode == ViewMode.Community && _viewmode != ViewMode.Community)
            {
                bufferedListView1.Columns.Clear();
                bufferedListView1.Columns.AddRange(_comuColumnHeaders);
                bufferedListView1.ListViewItemSorter = _comuItemSorter;
            }
            else if (mode != ViewMode.Community && _viewmode == ViewMode.Community)
            {
                bufferedListView1.Columns.Clear();
                bufferedListView1.Columns.AddRange(_liveColumnHeaders);
                bufferedListView1.ListViewItemSorter = _liveItemSorter;
            }
            _viewmode = mode;
        }

        private void initializeCommunityListBox()
        {
            listBox1.Items.Clear();

            for (int i = 0; i < _communityInfos.Length; i++)
            {
                var info = _communityInfos[i];
                listBox1.Items.Add(info);
            }
        }

        #region ListBox系イベントやその他

        /// <summary>
        /// Clearing comes first, so deselecting (as the buttons do with SelectedIndex = -1) leaves
        /// the list empty. A selected community lists only its lives and shows its icon, keyed by
        /// community id.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            resetListView();

            if (listBox1.SelectedItem != null)
            {
                var item = listBox1.SelectedItem;
                CommunityLogInfo i = listBox1.SelectedItem as CommunityLogInfo;
                if (i != null)
                {
                    showSelectedCommunityItem(i.communityId);
                    pictureBox1.Image = imageList1.Images[i.communityId];
                    comuLabel.Text = i.communityName;
                    liveLabel.Text = "";
                }
            }
        }

        /// <summary>
        /// Clearing the items also drops their selection; the selection handler is then called
        /// directly so the preview refreshes for the empty list.
        /// </summary>
        private void resetListView()
        {
            bufferedListView1.Items.Clear();
            bufferedListView1.SelectedItems.Clear();

            listView1_SelectedIndexChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Lives are matched by exact community id; a community with no logged lives gives an empty
        /// list.
        /// </summary>
        private void showSelectedCommunityItem(string communityId)
        {
            shiftListViewMode(ViewMode.Live);
            _filterID = communityId;

            bufferedListView1.SuspendLayout();
            for (int i = 0; i < _liveInfos.Length; i++)
            {
                if (_liveInfos[i].CommunityId == communityId)
                {
                    createLiveDetailItem(_liveInfos[i]);
                }
            }
            bufferedListView1.Sort();
            if (bufferedListView1.View == View.Tile)
            {
                changeLiveItemToTile();
            }
            bufferedListView1.ResumeLayout();
        }

        /// <summary>
        /// Icons are keyed by community id, which is column 0 in the community layout and column 6
        /// in the live layouts.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bufferedListView1.SelectedItems.Count == 1)
            {
                var item = bufferedListView1.SelectedItems[0];
                string liveid = null;
                if (_viewmode == ViewMode.Community)
                {
                    liveid = item.SubItems[0].Text;
                }
                else
                {
                    liveid = item.SubItems[6].Text;
                }
                // 画像
                pictureBox1.Image = imageList1.Images[liveid];

                // テキスト
                if (_viewmode != ViewMode.Community)
                {
                    liveLabel.Text = item.SubItems[1].Text;
                    comuLabel.Text = item.SubItems[2].Text;
                }
                else
                {
                    liveLabel.Text = item.SubItems[1].Text;
                    var memo = item.SubItems[3].Text;
                    // In tile view the count text already carries the prefix, which starts with 放,
                    // so it is shown as is; in detail view a bare count such as "12" becomes
                    // "放送回数：12".
                    if (memo.StartsWith("放"))
                    {
                        comuLabel.Text = memo;
                    }
                    else
                    {
                        comuLabel.Text = "放送回数：" + memo;
                    }
                }
            }
        }

        /// <summary>
        /// The worker is aborted before the form goes away so it does not keep adding icons; both
        /// header sets are saved whichever layout is showing.
        /// </summary>
        private void Logviewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_thumbCollectThread != null && _thumbCollectThread.IsAlive)
            {
                _thumbCollectThread.Abort();
            }

            _setting.Logviewh01 = _liveColumnHeaders[0].Width;
            _setting.Logviewh02 = _liveColumnHeaders[1].Width;
            _setting.Logviewh03 = _liveColumnHeaders[2].Width;
            _setting.Logviewh04 = _liveColumnHeaders[3].Width;
            _setting.Logviewh05 = _liveColumnHeaders[4].Width;
            _setting.Logviewh06 = _liveColumnHeaders[5].Width;
            _setting.Logviewh12 = _liveColumnHeaders[6].Width;
            _setting.Logviewh13 = _liveColumnHeaders[7].Width;

            _setting.Logviewh07 = _comuColumnHeaders[0].Width;
            _setting.Logviewh08 = _comuColumnHeaders[1].Width;
            _setting.Logviewh09 = _comuColumnHeaders[2].Width;
            _setting.Logviewh10 = _comuColumnHeaders[3].Width;
            _setting.Logviewh11 = _comuColumnHeaders[4].Width;

            if (eFormClosing != null)
            {
                eFormClosing(this, System.EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// In the live layouts column 0 holds the live id and column 7 the thread. In the community
        /// layout the matching community is selected in the list box, which fires
        /// listBox1_SelectedIndexChanged and switches to that community's lives.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (bufferedListView1.SelectedItems.Count == 1)
            {
                var item = listBox1.SelectedItem;
                if (_viewmode != ViewMode.Community)
                {
                    var lid = bufferedListView1.SelectedItems[0].SubItems[0].Text;
                    var thid = bufferedListView1.SelectedItems[0].SubItems[7].Text;
                    OnOpenLive(thid, lid);
                }
                else
                {
                    var coid = bufferedListView1.SelectedItems[0].SubItems[0].Text;
                    var selectedIndex = -1;
                    // The loop stops at the first community whose id equals the clicked row's id.
                    for (selectedIndex = 0; selectedIndex < _communityInfos.Length; selectedIndex++)
                    {
                        if (_communityInfos[selectedIndex].communityId == coid) { break; }
                    }
                    listBox1.SelectedItem = _communityInfos[selectedIndex];
                }
            }
        }

        /// <summary>
        /// Deselecting the list box also fires its handler, which resets the list again;
        /// showAllItem then runs through the running dialog.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            resetListView();
            listBox1.SelectedIndex = -1;
            running run = new running("ログの読み込み", "準備中。しばらくお待ちください。",_setting.progressPosition, null);

            run.Show(this, () =>
                {
                    showAllItem();
                });

        }


        /// <summary>
        /// m1 reads the captured bitmap and coid at the moment it runs, so the worker sets both
        /// before each DoInvoke; it adds the same image under that key to the large and small
        /// lists.
        /// </summary>
        private void asyncImageLoading()
        {
            Bitmap bitmap = null;
            int i = 0;
            string coid="";
            MethodInvoker m1 = delegate
            {
                imageList1.Images.Add(coid, bitmap);
                imageList2.Images.Add(coid, bitmap);
            };

            MethodInvoker m2 = delegate
            {
                bufferedListView1.Invalidate();
            };

            ThreadStart ts = delegate
            {
                // A "noimage" entry is added first so there is always a fallback key.
                bitmap = Properties.Resources.nico_off;
                coid = "noimage";
                Utility.DoInvoke(m1, this);

                // Communities are walked from last to first; ids already in imageList1, such as
                // duplicates, are skipped.
                for (i = _communityInfos.Length - 1; 0 <= i; i--)
                {
                    coid = _communityInfos[i].communityId;
                    if (!imageList1.Images.ContainsKey(coid))
                    {
                        try
                        {
                            // The local icon cache is tried first and the server only when it
                            // yields null; any exception is swallowed so one failing community is
                            // skipped without stopping the loop.
                            bitmap = Utility.getLocalThumbnail(_setting.IconCachePath, coid);

                            if (bitmap == null)
                            {
                                bitmap = Utility.getServerThumbnail(_setting.IconCachePath, coid, Properties.Resources.nico_off, false);
                            }
                            Utility.DoInvoke(m1, this);
                        }
                        catch { }
                        // Waits 200 ms after each community that was not already cached in the
                        // list.
                        Thread.Sleep(200);
                    }
                }

                // One repaint at the end shows every icon added while rows were already on screen.
                Utility.DoInvoke(m2, this);
            };
            _thumbCollectThread = new Thread(ts);
            _thumbCollectThread.Start();
        }

        #region 表示形式の切り替え

        /// <summary>
        /// Strips the tile prefixes by their lengths: "放送回数：" is 5 characters and "最終放送日：" is 6.
        /// This assumes the prefixes are present, so it must only follow changeCommunityItemToTile.
        /// </summary>
        private void changeCommunityItemToDetail()
        {
            for (int i = 0; i < bufferedListView1.Items.Count; i++)
            {
                var item = bufferedListView1.Items[i];
                item.SubItems[3].Text = item.SubItems[3].Text.Remove(0, 5);
                item.SubItems[4].Text = item.SubItems[4].Text.Remove(0, 6);
            }
        }

        private void changeCommunityItemToTile()
        {
            for (int i = 0; i < bufferedListView1.Items.Count; i++)
            {
                var item = bufferedListView1.Items[i];
                item.SubItems[3].Text = "放送回数：" + item.SubItems[3].Text;
                item.SubItems[4].Text = "最終放送日：" + item.SubItems[4].Text;
            }
        }
        /// <summary>
        /// Prefix lengths: "コメント数：" and "ユーザー数：" are 6 characters each and "放送日：" is 4, matching
        /// changeLiveItemToTile.
        /// </summary>
        private void changeLiveItemToDetail()
        {
            for (int i = 0; i < bufferedListView1.Items.Count; i++)
            {
                var item = bufferedListView1.Items[i];
                item.SubItems[3].Text = item.SubItems[3].Text.Remove(0, 6);
                item.SubItems[4].Text = item.SubItems[4].Text.Remove(0, 6);
                item.SubItems[5].Text = item.SubItems[5].Text.Remove(0, 4);
            }
        }
        private void changeLiveItemToTile()
        {
            for (int i = 0; i < bufferedListView1.Items.Count; i++)
            {
                var item = bufferedListView1.Items[i];
                item.SubItems[3].Text = "コメント数：" + item.SubItems[3].Text;
                item.SubItems[4].Text = "ユーザー数：" + item.SubItems[4].Text;
                item.SubItems[5].Text = "放送日：" + item.SubItems[5].Text;
            }
        }

        #endregion

        /// <summary>
        /// Same flow as button1_Click but lists communities instead of lives.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            resetListView();
            listBox1.SelectedIndex = -1;

            running run = new running("ログの読み込み", "準備中。しばらくお待ちください。",_setting.progressPosition, null);

            run.Show(this, () =>
                {
                    showCommunityList();
                });
        }

        private delegate void showCommunityListdelegate();

        /// <summary>
        /// Marshals itself to the UI thread like showAllItem, and likewise relies on the caller
        /// having cleared the list.
        /// </summary>
        private void showCommunityList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new showCommunityListdelegate(showCommunityList));
                return;
            }

            shiftListViewMode(ViewMode.Community);
            _filterID = null;

            bufferedListView1.SuspendLayout();
            for (int i = 0; i < _communityInfos.Length; i++)
            {
                createCommunityDetailItem(_communityInfos[i]);
            }
            bufferedListView1.Sort();
            if (bufferedListView1.View == View.Tile)
            {
                changeCommunityItemToTile();
            }
            bufferedListView1.ResumeLayout();
        }

        /// <summary>
        /// Subitems follow the order of _comuColumnHeaders; the date is written as yy/MM/dd HH:mm.
        /// The community id is both the item name and its image key.
        /// </summary>
        private void createCommunityDetailItem(CommunityLogInfo info)
        {
            ListViewItem item = new ListViewItem(new string[] {
                info.communityId,info.communityName,info.liveName,info.count.ToString(),info.date.ToString("yy/MM/dd HH:mm")
            });
            item.Name = info.communityId;
            item.ImageKey = info.communityId;
            bufferedListView1.Items.Add(item);
        }

        /// <summary>
        /// Subitems follow the order of _liveColumnHeaders. The image key is the community id, so a
        /// live row shows its community's icon.
        /// </summary>
        private void createLiveDetailItem(LiveLogInfo info)
        {
            ListViewItem item = new ListViewItem(new string[] {
                info.LiveId,info.LiveName,info.CommunityName,info.Comment.ToString(),info.User.ToString(),info.Date.ToString("yy/MM/dd HH:mm"),info.CommunityId,info.thread.ToString()
            });
            item.Name = info.LiveId;
            item.ImageKey = info.CommunityId;
            bufferedListView1.Items.Add(item);
        }

        /// <summary>
        /// Toggles between tile and detail, so prefix adding and stripping always alternate.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (bufferedListView1.View == View.Tile)
            {
                shiftViewMode(View.Details);
            }
            else
            {
                shiftViewMode(View.Tile);
            }
        }

        /// <summary>
        /// Texts are converted before View changes, using the current layout to pick which columns
        /// get prefixes.
        /// </summary>
        private void shiftViewMode(View mode)
        {
            if (mode == View.Tile)
            {
                if (_viewmode == ViewMode.Community)
                {
                    changeCommunityItemToTile();
                }
                else
                {
                    changeLiveItemToTile();
                }
            }
            else
            {
                if (_viewmode == ViewMode.Community)
                {
                    changeCommunityItemToDetail();
                }
                else
                {
                    changeLiveItemToDetail();
                }
            }
            bufferedListView1.View = mode;
        }

        /// <summary>
        /// Sets the column on whichever sorter is attached for the current layout; Order is left as
        /// is, so clicking the same column again does not reverse it.
        /// </summary>
        private void bufferedListView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ((ListViewItemComparer)bufferedListView1.ListViewItemSorter).Column = e.Column;
            bufferedListView1.Sort();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list box fills the space between the top button panel and the bottom icon panel;
        /// imageList1 supplies 96×96 large icons and imageList2 16×16 small ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Logviewer));
            this.splitContainer1 = new SplitContainer();
            this.listBox1 = new ListBox();
            this.panel2 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.panel1 = new Panel();
            this.button2 = new Button();
            this.button1 = new Button();
            this.bufferedListView1 = new BufferedListView();
            this.imageList1 = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            this.panel3 = new Panel();
            this.wikiLinkLabel9 = new WikiLinkLabel();
            this.button3 = new Button();
            this.comuLabel = new Label();
            this.liveLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.listBox1);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.bufferedListView1);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new Size(790, 422);
            this.splitContainer1.SplitterDistance = 151;
            this.splitContainer1.TabIndex = 0;
            // 
            // listBox1
            // 
            this.listBox1.Dock = DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new Point(0, 72);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(151, 252);
            this.listBox1.TabIndex = 1;
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.DimGray;
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 324);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(151, 98);
            this.panel2.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = ((Image)(resources.GetObject("pictureBox1.ErrorImage")));
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new Point(24, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(95, 92);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(151, 72);
            this.panel1.TabIndex = 2;
            // 
            // button2
            // 
            this.button2.Location = new Point(12, 40);
            this.button2.Name = "button2";
            this.button2.Size = new Size(126, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "コミュ一覧";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new Size(126, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "すべて";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // bufferedListView1
            // 
            this.bufferedListView1.Dock = DockStyle.Fill;
            this.bufferedListView1.FullRowSelect = true;
            this.bufferedListView1.LargeImageList = this.imageList1;
            this.bufferedListView1.Location = new Point(0, 0);
            this.bufferedListView1.Name = "bufferedListView1";
            this.bufferedListView1.ShowGroups = false;
            this.bufferedListView1.ShowItemToolTips = true;
            this.bufferedListView1.Size = new Size(635, 382);
            this.bufferedListView1.SmallImageList = this.imageList2;
            this.bufferedListView1.TabIndex = 2;
            this.bufferedListView1.UseCompatibleStateImageBehavior = false;
            this.bufferedListView1.View = View.Details;
            this.bufferedListView1.ColumnClick += new ColumnClickEventHandler(this.bufferedListView1_ColumnClick);
            this.bufferedListView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.bufferedListView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new Size(96, 96);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList2.ImageSize = new Size(16, 16);
            this.imageList2.TransparentColor = Color.Transparent;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.wikiLinkLabel9);
            this.panel3.Controls.Add(this.button3);
            this.panel3.Controls.Add(this.comuLabel);
            this.panel3.Controls.Add(this.liveLabel);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 382);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(635, 40);
            this.panel3.TabIndex = 1;
            // 
            // wikiLinkLabel9
            // 
            this.wikiLinkLabel9.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.wikiLinkLabel9.AutoSize = true;
            this.wikiLinkLabel9.ContentTitle = "ログビューア";
            this.wikiLinkLabel9.Location = new Point(606, 13);
            this.wikiLinkLabel9.Name = "wikiLinkLabel9";
            this.wikiLinkLabel9.Size = new Size(17, 12);
            this.wikiLinkLabel9.TabIndex = 63;
            this.wikiLinkLabel9.TabStop = true;
            this.wikiLinkLabel9.Text = "？";
            // 
            // button3
            // 
            this.button3.Location = new Point(3, 3);
            this.button3.Name = "button3";
            this.button3.Size = new Size(62, 32);
            this.button3.TabIndex = 2;
            this.button3.Text = "表示変更";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // comuLabel
            // 
            this.comuLabel.AutoSize = true;
            this.comuLabel.Location = new Point(66, 20);
            this.comuLabel.Name = "comuLabel";
            this.comuLabel.Size = new Size(0, 12);
            this.comuLabel.TabIndex = 1;
            // 
            // liveLabel
            // 
            this.liveLabel.AutoSize = true;
            this.liveLabel.Location = new Point(66, 4);
            this.liveLabel.Name = "liveLabel";
            this.liveLabel.Size = new Size(0, 12);
            this.liveLabel.TabIndex = 0;
            // 
            // Logviewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(790, 422);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Logviewer";
            this.Text = "Logviewer";
            this.FormClosing += new FormClosingEventHandler(this.Logviewer_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Carries a target id, plus a thread and chat number for opening a live; the one-argument
    /// constructor leaves the thread null and No at 0.
    /// </summary>
    public class LogViewEventArgs : EventArgs
    {
        private readonly string _thread;

        private readonly string _id;

        private readonly int _no;

        public LogViewEventArgs(string id)
        {
            _id = id;
        }
        public LogViewEventArgs(string thread, string lid,int chatno)
        {
            _thread = thread;
            _id = lid;
            _no = chatno;
        }

        public string TargetThread
        {
            get { return _thread; }
        }
        public string TargetID
        {
            get { return _id; }
        }
        public int No
        {
            get { return _no; }
        }

        /// <summary>
        /// Formats as id(thread), for example "lv1(t2)"; a null thread gives "lv1()".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}({1})", _id, _thread);
        }
    }
}
