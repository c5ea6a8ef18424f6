using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GartaRex;
using nicoView2.Properties;
namespace nicoView2.sub
{
	public class LogViewEventArgs2 : EventArgs
	{
		private readonly string _thread;

		private readonly string _id;

		private readonly bool _live;

		public string TargetThread => _thread;

		public string TargetID => _id;

		public bool Live => _live;

		public LogViewEventArgs2(string id, bool live)
		{
			_id = id;
			_live = live;
		}

		public LogViewEventArgs2(string thread, string lid, bool live)
		{
			_thread = thread;
			_id = lid;
			_live = live;
		}
	}
	public class Logviewer2 : Form
	{
		private enum ViewMode
		{
			Live,
			Community,
			All
		}

		private delegate void showAllItemdelegate();

		private delegate void showCommunityListdelegate();

		private LiveLogInfo[] _liveInfos;

		private CommunityLogInfo[] _communityInfos;

		private ViewMode _viewmode = ViewMode.All;

		private string _filterID;

		private AppSetting _setting;

		private ColumnHeader[] _liveColumnHeaders;

		private ColumnHeader[] _comuColumnHeaders;

		private Thread _thumbCollectThread;

		private ListViewItemComparer _liveItemSorter;

		private ListViewItemComparer _comuItemSorter;

		private global::valrodexPlugin2.IPluginHost _host;

		private IContainer components;

		private SplitContainer splitContainer1;

		private Panel panel3;

		private BufferedListView bufferedListView1;

		private PictureBox pictureBox1;

		private ImageList imageList1;

		private ImageList imageList2;

		private Label comuLabel;

		private Label liveLabel;

		private Button button3;

		private Button button2;

		internal ListBox listBox2;

		private CheckBox Useticket;

		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem 開くOToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem コメント削除RToolStripMenuItem;

		private WikiLinkLabel wikiLinkLabel9;

		private ToolStripMenuItem コミュニティーページを開くCToolStripMenuItem;

		public event EventHandler<LogViewEventArgs2> eDeleteCommunity;

		public event EventHandler<LogViewEventArgs2> eDeleteLive;

		public event EventHandler eFormClosing;

		public event EventHandler<LogViewEventArgs2> eOpenLive;

		public Logviewer2(AppSetting obj, global::valrodexPlugin2.IPluginHost host)
		{
			_host = host;
			_setting = obj;
			InitializeComponent();
			listBox2.Items.Clear();
			DateTime dateTime = DateTime.Now;
			for (int i = 1; i < 24; i++)
			{
				DateTime dateTime2 = dateTime.AddDays(-6.0);
				LogListItem item = new LogListItem(dateTime2.ToShortDateString() + "～" + dateTime.ToShortDateString(), dateTime2, dateTime);
				listBox2.Items.Add(item);
				dateTime = dateTime2.AddDays(-1.0);
			}
			for (int j = 1; j < 36; j++)
			{
				DateTime dateTime3 = dateTime.AddMonths(-1).AddDays(1.0);
				LogListItem item2 = new LogListItem(dateTime3.ToShortDateString() + "～" + dateTime.ToShortDateString(), dateTime3, dateTime);
				listBox2.Items.Add(item2);
				dateTime = dateTime3.AddDays(-1.0);
			}
			for (int k = 1; k < 10; k++)
			{
				DateTime dateTime4 = dateTime.AddYears(-1);
				LogListItem item3 = new LogListItem(dateTime4.ToShortDateString() + "～" + dateTime.ToShortDateString(), dateTime4, dateTime);
				listBox2.Items.Add(item3);
				dateTime = dateTime4.AddDays(-1.0);
			}
			listBox2.SelectedIndex = 0;
			Useticket.Checked = _setting.Logview_server;
			InitListView();
		}

		private void OnDeleteCommunity(string id, bool live)
		{
			EventHandler<LogViewEventArgs2> eventHandler = this.eDeleteCommunity;
			if (eventHandler != null)
			{
				LogViewEventArgs2 e = new LogViewEventArgs2(id, live);
				eventHandler(this, e);
			}
		}

		private void OnDeleteLive(string thread, string lid, bool live)
		{
			EventHandler<LogViewEventArgs2> eventHandler = this.eDeleteLive;
			if (eventHandler != null)
			{
				LogViewEventArgs2 e = new LogViewEventArgs2(thread, lid, live);
				eventHandler(this, e);
			}
		}

		private void OnOpenLive(string thread, string lid, bool live)
		{
			EventHandler<LogViewEventArgs2> eventHandler = this.eOpenLive;
			if (eventHandler != null)
			{
				LogViewEventArgs2 e = new LogViewEventArgs2(thread, lid, live);
				eventHandler(this, e);
			}
		}

		public void SetLogInfo(LiveLogInfo[] l, CommunityLogInfo[] c)
		{
			_liveInfos = l;
			_communityInfos = c;
			bufferedListView1.Items.Clear();
			showAllItem();
			if (_thumbCollectThread != null && _thumbCollectThread.IsAlive)
			{
				_thumbCollectThread.Abort();
			}
			asyncImageLoading();
		}

		private void InitListView()
		{
			string[] array = new string[9]
			{
				"LiveId",
				"LiveName",
				"CommunityName",
				"Caster",
				"Comment",
				"User",
				"Date",
				"Community",
				"Thread"
			};
			_liveColumnHeaders = new ColumnHeader[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				_liveColumnHeaders[i] = new ColumnHeader();
				_liveColumnHeaders[i].Text = array[i];
				_liveColumnHeaders[i].Width = 100;
			}
			_liveColumnHeaders[0].Width = _setting.Logviewh01;
			_liveColumnHeaders[1].Width = _setting.Logviewh02;
			_liveColumnHeaders[2].Width = _setting.Logviewh03;
			_liveColumnHeaders[3].Width = _setting.Logviewh04;
			_liveColumnHeaders[4].Width = _setting.Logviewh05;
			_liveColumnHeaders[5].Width = _setting.Logviewh06;
			_liveColumnHeaders[6].Width = _setting.Logviewh12;
			_liveColumnHeaders[7].Width = _setting.Logviewh13;
			_liveItemSorter = new ListViewItemComparer();
			ListViewItemComparer.ComparerMode[] array2 = new ListViewItemComparer.ComparerMode[8];
			array2[0] = ListViewItemComparer.ComparerMode.Id;
			array2[4] = ListViewItemComparer.ComparerMode.Integer;
			array2[5] = ListViewItemComparer.ComparerMode.Integer;
			array2[6] = ListViewItemComparer.ComparerMode.DateTime;
			array2[7] = ListViewItemComparer.ComparerMode.Id;

			_liveItemSorter.ColumnModes = array2;
			_liveItemSorter.Order = SortOrder.Ascending;
			_liveItemSorter.Column = 0;
			array = new string[5]
			{
				"CommunityID",
				"コミュニティ名",
				"最後の放送",
				"放送回数",
				"最終放送日"
			};
			_comuColumnHeaders = new ColumnHeader[array.Length];
			for (int j = 0; j < array.Length; j++)
			{
				_comuColumnHeaders[j] = new ColumnHeader();
				_comuColumnHeaders[j].Text = array[j];
				_comuColumnHeaders[j].Width = 100;
			}
			_comuColumnHeaders[0].Width = _setting.Logviewh07;
			_comuColumnHeaders[1].Width = _setting.Logviewh08;
			_comuColumnHeaders[2].Width = _setting.Logviewh09;
			_comuColumnHeaders[3].Width = _setting.Logviewh10;
			_comuColumnHeaders[4].Width = _setting.Logviewh11;
			_comuItemSorter = new ListViewItemComparer();
			ListViewItemComparer.ComparerMode[] array3 = new ListViewItemComparer.ComparerMode[5];
			array3[0] = ListViewItemComparer.ComparerMode.Id;
			array3[3] = ListViewItemComparer.ComparerMode.Integer;
			array3[4] = ListViewItemComparer.ComparerMode.DateTime;
			_comuItemSorter.ColumnModes = array3;
			_comuItemSorter.Order = SortOrder.Descending;
			_comuItemSorter.Column = 4;
			bufferedListView1.Columns.AddRange(_liveColumnHeaders);
			bufferedListView1.ListViewItemSorter = _liveItemSorter;
		}

		private void showAllItem()
		{
			if (base.InvokeRequired)
			{
				Invoke(new showAllItemdelegate(showAllItem));
				return;
			}
			shiftListViewMode(ViewMode.All);
			_filterID = null;
			bufferedListView1.SuspendLayout();
			for (int i = 0; i < _liveInfos.Length; i++)
			{
				createLiveDetailItem(_liveInfos[i]);
			}
			bufferedListView1.Sort();
			if (bufferedListView1.View == View.Tile)
			{
				changeLiveItemToTile();
			}
			bufferedListView1.ResumeLayout();
		}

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

		private void resetListView()
		{
			bufferedListView1.Items.Clear();
			bufferedListView1.SelectedItems.Clear();
			listView1_SelectedIndexChanged(null, EventArgs.Empty);
		}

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

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bufferedListView1.SelectedItems.Count != 1)
			{
				return;
			}
			ListViewItem listViewItem = bufferedListView1.SelectedItems[0];
			string key = null;
			if (_viewmode == ViewMode.Community)
			{
				key = listViewItem.SubItems[0].Text;
			}
			else
			{
				key = listViewItem.SubItems[7].Text;
			}
			pictureBox1.Image = imageList1.Images[key];
			if (_viewmode != ViewMode.Community)
			{
				liveLabel.Text = listViewItem.SubItems[1].Text;
				comuLabel.Text = listViewItem.SubItems[2].Text;
				return;
			}
			liveLabel.Text = listViewItem.SubItems[1].Text;
			string text = listViewItem.SubItems[3].Text;
			comuLabel.Text = (text.StartsWith("放") ? text : ("放送回数：" + text));
		}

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
			_setting.Logview_server = Useticket.Checked;
			EventHandler eventHandler = this.eFormClosing;
			if (eventHandler != null)
			{
				EventArgs e2 = EventArgs.Empty;
				eventHandler(this, e2);
			}
		}

		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			if (bufferedListView1.SelectedItems.Count != 1)
			{
				return;
			}
			if (_viewmode != ViewMode.Community)
			{
				int num = GartaRex.Utility.tryInt(bufferedListView1.SelectedItems[0].SubItems[4].Text);
				string text = bufferedListView1.SelectedItems[0].SubItems[0].Text;
				string thread = bufferedListView1.SelectedItems[0].SubItems[8].Text;
				OnOpenLive(thread, text, Useticket.Checked || num == 0);
			}
			else
			{
				// A community's row lists its broadcasts.
				string coid = bufferedListView1.SelectedItems[0].SubItems[0].Text;
				resetListView();
				showSelectedCommunityItem(coid);
			}
		}

		private void asyncImageLoading()
		{
			Bitmap newThumb = null;
			int i = 0;
			string coid = "";
			MethodInvoker m1 = delegate
			{
				imageList1.Images.Add(coid, newThumb);
				imageList2.Images.Add(coid, newThumb);
			};
			MethodInvoker m2 = delegate
			{
				bufferedListView1.Invalidate();
			};
			ThreadStart start = delegate
			{
				newThumb = Resources.nico_off;
				coid = "noimage";
				GartaRex.Utility.DoInvoke(m1, this);
				for (i = _communityInfos.Length - 1; i >= 0; i--)
				{
					coid = _communityInfos[i].communityId;
					if (!imageList1.Images.ContainsKey(coid))
					{
						newThumb = GartaRex.Utility.getLocalThumbnail(_setting.IconCachePath, coid);
						if (newThumb == null)
						{
							newThumb = GartaRex.Utility.getServerThumbnail(_setting.IconCachePath, coid, Resources.nico_off, false);
						}
						GartaRex.Utility.DoInvoke(m1, this);
						Thread.Sleep(200);
					}
				}
				GartaRex.Utility.DoInvoke(m2, this);
			};
			_thumbCollectThread = new Thread(start);
			_thumbCollectThread.Start();
		}

		private void changeCommunityItemToDetail()
		{
			for (int i = 0; i < bufferedListView1.Items.Count; i++)
			{
				ListViewItem listViewItem = bufferedListView1.Items[i];
				listViewItem.SubItems[3].Text = listViewItem.SubItems[3].Text.Remove(0, 5);
				listViewItem.SubItems[4].Text = listViewItem.SubItems[4].Text.Remove(0, 6);
			}
		}

		private void changeCommunityItemToTile()
		{
			for (int i = 0; i < bufferedListView1.Items.Count; i++)
			{
				ListViewItem listViewItem = bufferedListView1.Items[i];
				listViewItem.SubItems[3].Text = "放送回数：" + listViewItem.SubItems[3].Text;
				listViewItem.SubItems[4].Text = "最終放送日：" + listViewItem.SubItems[4].Text;
			}
		}

		private void changeLiveItemToDetail()
		{
			for (int i = 0; i < bufferedListView1.Items.Count; i++)
			{
				ListViewItem listViewItem = bufferedListView1.Items[i];
				listViewItem.SubItems[4].Text = listViewItem.SubItems[4].Text.Remove(0, 6);
				listViewItem.SubItems[5].Text = listViewItem.SubItems[5].Text.Remove(0, 6);
				listViewItem.SubItems[6].Text = listViewItem.SubItems[6].Text.Remove(0, 4);
			}
		}

		private void changeLiveItemToTile()
		{
			for (int i = 0; i < bufferedListView1.Items.Count; i++)
			{
				ListViewItem listViewItem = bufferedListView1.Items[i];
				listViewItem.SubItems[4].Text = "コメント数：" + listViewItem.SubItems[4].Text;
				listViewItem.SubItems[5].Text = "ユーザー数：" + listViewItem.SubItems[5].Text;
				listViewItem.SubItems[6].Text = "放送日：" + listViewItem.SubItems[6].Text;
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			resetListView();
			new running("ログの読み込み", "準備中。しばらくお待ちください。", _setting.progressPosition, null).Show(this, () => showCommunityList());
		}

		private void showCommunityList()
		{
			if (base.InvokeRequired)
			{
				Invoke(new showCommunityListdelegate(showCommunityList));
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

		private void createCommunityDetailItem(CommunityLogInfo info)
		{
			ListViewItem listViewItem = new ListViewItem(new string[5]
			{
				info.communityId,
				info.communityName,
				info.liveName,
				info.count.ToString(),
				info.date.ToString("yy/MM/dd HH:mm")
			});
			listViewItem.Name = info.communityId;
			listViewItem.ImageKey = info.communityId;
			bufferedListView1.Items.Add(listViewItem);
		}

		private void createLiveDetailItem(LiveLogInfo info)
		{
			ListViewItem listViewItem = new ListViewItem(new string[9]
			{
				info.LiveId,
				info.LiveName,
				info.CommunityName,
				info.Caster,
				info.Comment.ToString(),
				info.User.ToString(),
				info.Date.ToString("yy/MM/dd HH:mm"),
				info.CommunityId,
				info.thread.ToString()
			});
			listViewItem.Name = info.LiveId;
			listViewItem.ImageKey = info.CommunityId;
			bufferedListView1.Items.Add(listViewItem);
		}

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
			else if (_viewmode == ViewMode.Community)
			{
				changeCommunityItemToDetail();
			}
			else
			{
				changeLiveItemToDetail();
			}
			bufferedListView1.View = mode;
		}

		private void bufferedListView1_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			((ListViewItemComparer)bufferedListView1.ListViewItemSorter).Column = e.Column;
			bufferedListView1.Sort();
		}

		private void コメント削除RToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (bufferedListView1.SelectedItems.Count != 1)
			{
				return;
			}
			DialogResult dialogResult = MessageBox.Show(this, "コメントを削除してもいいですか？", "確認", MessageBoxButtons.YesNo);
			if (dialogResult != DialogResult.No && _viewmode == ViewMode.Community)
			{
				// A community's row deletes the logs of all its broadcasts.
				OnDeleteCommunity(bufferedListView1.SelectedItems[0].SubItems[0].Text, live: true);
			}
			else if (dialogResult != DialogResult.No)
			{
				string text = bufferedListView1.SelectedItems[0].SubItems[0].Text;
				string lid = bufferedListView1.SelectedItems[0].SubItems[8].Text;
				OnDeleteLive(lid, text, live: true);
			}
		}

		private void コミュニティーページを開くCToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (bufferedListView1.SelectedItems.Count == 1)
			{
				string imageKey = bufferedListView1.SelectedItems[0].ImageKey;
				_host.OpenLink(GartaRex.Const.communityUrl + "/" + imageKey, BrowserSelect.Default);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(nicoView2.sub.Logviewer2));
			splitContainer1 = new System.Windows.Forms.SplitContainer();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			listBox2 = new System.Windows.Forms.ListBox();
			bufferedListView1 = new GartaRex.BufferedListView();
			contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
			開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			コミュニティーページを開くCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			コメント削除RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			imageList1 = new System.Windows.Forms.ImageList(components);
			imageList2 = new System.Windows.Forms.ImageList(components);
			panel3 = new System.Windows.Forms.Panel();
			wikiLinkLabel9 = new WikiLinkLabel();
			Useticket = new System.Windows.Forms.CheckBox();
			button3 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			comuLabel = new System.Windows.Forms.Label();
			liveLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			contextMenuStrip1.SuspendLayout();
			panel3.SuspendLayout();
			base.SuspendLayout();
			splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			splitContainer1.Location = new System.Drawing.Point(0, 0);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.Controls.Add(listBox2);
			splitContainer1.Panel1.Controls.Add(pictureBox1);
			splitContainer1.Panel2.Controls.Add(bufferedListView1);
			splitContainer1.Panel2.Controls.Add(panel3);
			splitContainer1.Size = new System.Drawing.Size(790, 422);
			splitContainer1.SplitterDistance = 151;
			splitContainer1.TabIndex = 0;
			pictureBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			pictureBox1.ErrorImage = (System.Drawing.Image)resources.GetObject("pictureBox1.ErrorImage");
			pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
			pictureBox1.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBox1.InitialImage");
			pictureBox1.Location = new System.Drawing.Point(0, 349);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(151, 73);
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			listBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			listBox2.FormattingEnabled = true;
			listBox2.ItemHeight = 12;
			listBox2.Location = new System.Drawing.Point(0, 0);
			listBox2.Name = "listBox2";
			listBox2.Size = new System.Drawing.Size(151, 349);
			listBox2.TabIndex = 0;
			bufferedListView1.ContextMenuStrip = contextMenuStrip1;
			bufferedListView1.Dock = System.Windows.Forms.DockStyle.Fill;
			bufferedListView1.FullRowSelect = true;
			bufferedListView1.LargeImageList = imageList1;
			bufferedListView1.Location = new System.Drawing.Point(0, 0);
			bufferedListView1.Name = "bufferedListView1";
			bufferedListView1.ShowGroups = false;
			bufferedListView1.ShowItemToolTips = true;
			bufferedListView1.Size = new System.Drawing.Size(635, 382);
			bufferedListView1.SmallImageList = imageList2;
			bufferedListView1.TabIndex = 2;
			bufferedListView1.UseCompatibleStateImageBehavior = false;
			bufferedListView1.View = System.Windows.Forms.View.Details;
			bufferedListView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(bufferedListView1_ColumnClick);
			bufferedListView1.SelectedIndexChanged += new System.EventHandler(listView1_SelectedIndexChanged);
			bufferedListView1.DoubleClick += new System.EventHandler(listView1_DoubleClick);
			contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[4]
			{
				開くOToolStripMenuItem,
				コミュニティーページを開くCToolStripMenuItem,
				toolStripSeparator1,
				コメント削除RToolStripMenuItem
			});
			contextMenuStrip1.Name = "contextMenuStrip1";
			contextMenuStrip1.Size = new System.Drawing.Size(208, 76);
			開くOToolStripMenuItem.Font = new System.Drawing.Font("メイリオ", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
			開くOToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
			開くOToolStripMenuItem.Text = "開く(&O)";
			開くOToolStripMenuItem.ToolTipText = "コメントはデータベースから取得します";
			開くOToolStripMenuItem.Click += new System.EventHandler(listView1_DoubleClick);
			コミュニティーページを開くCToolStripMenuItem.Name = "コミュニティーページを開くCToolStripMenuItem";
			コミュニティーページを開くCToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
			コミュニティーページを開くCToolStripMenuItem.Text = "コミュニティーページを開く(&C)";
			コミュニティーページを開くCToolStripMenuItem.Click += new System.EventHandler(コミュニティーページを開くCToolStripMenuItem_Click);
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
			コメント削除RToolStripMenuItem.Name = "コメント削除RToolStripMenuItem";
			コメント削除RToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
			コメント削除RToolStripMenuItem.Text = "コメント削除(&R)";
			コメント削除RToolStripMenuItem.Click += new System.EventHandler(コメント削除RToolStripMenuItem_Click);
			imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			imageList1.ImageSize = new System.Drawing.Size(96, 96);
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			imageList2.ImageSize = new System.Drawing.Size(16, 16);
			imageList2.TransparentColor = System.Drawing.Color.Transparent;
			panel3.Controls.Add(wikiLinkLabel9);
			panel3.Controls.Add(Useticket);
			panel3.Controls.Add(button3);
			panel3.Controls.Add(button2);
			panel3.Controls.Add(comuLabel);
			panel3.Controls.Add(liveLabel);
			panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel3.Location = new System.Drawing.Point(0, 382);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(635, 40);
			panel3.TabIndex = 1;
			wikiLinkLabel9.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			wikiLinkLabel9.AutoSize = true;
			wikiLinkLabel9.ContentTitle = "ログビューア2";
			wikiLinkLabel9.Location = new System.Drawing.Point(606, 13);
			wikiLinkLabel9.Name = "wikiLinkLabel9";
			wikiLinkLabel9.Size = new System.Drawing.Size(17, 12);
			wikiLinkLabel9.TabIndex = 64;
			wikiLinkLabel9.TabStop = true;
			wikiLinkLabel9.Text = "？";
			Useticket.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			Useticket.AutoSize = true;
			Useticket.Location = new System.Drawing.Point(476, 12);
			Useticket.Name = "Useticket";
			Useticket.Size = new System.Drawing.Size(124, 16);
			Useticket.TabIndex = 3;
			Useticket.Text = "ログはサーバから取得";
			Useticket.UseVisualStyleBackColor = true;
			button3.Location = new System.Drawing.Point(3, 3);
			button3.Name = "button3";
			button3.Size = new System.Drawing.Size(62, 32);
			button3.TabIndex = 2;
			button3.Text = "表示変更";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new System.EventHandler(button3_Click);
			button2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			button2.Location = new System.Drawing.Point(390, 3);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(80, 32);
			button2.TabIndex = 4;
			button2.Text = "コミュ一覧";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click);
			comuLabel.AutoSize = true;
			comuLabel.Location = new System.Drawing.Point(66, 20);
			comuLabel.Name = "comuLabel";
			comuLabel.Size = new System.Drawing.Size(0, 12);
			comuLabel.TabIndex = 1;
			liveLabel.AutoSize = true;
			liveLabel.Location = new System.Drawing.Point(66, 4);
			liveLabel.Name = "liveLabel";
			liveLabel.Size = new System.Drawing.Size(0, 12);
			liveLabel.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(790, 422);
			base.Controls.Add(splitContainer1);
			base.Name = "Logviewer2";
			Text = "Logviewer";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Logviewer_FormClosing);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			contextMenuStrip1.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
