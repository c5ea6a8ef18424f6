/*
 * Builds a window of five ListViews in which each selection feeds the next list: picking a
 * community fills its broadcasts and its users, picking a broadcast fills its comments, and
 * picking a user fills that user's comments. Every row keeps its ManagingData in Tag, and both
 * column sorting and deletion read the data back from there. _lastList records which list was
 * focused last, and the delete button uses it to decide what to delete. Any delete, delete-all or
 * compaction ends with LoadCommunities, which reloads the communities and empties every dependent
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using nicoView2.data;

namespace nicoView2.sub
{
    /// <summary>
    /// The data management window over the stored log: communities with their broadcasts and the
    /// latest comments of each, and the stored users with their latest comments. Selected entries can
    /// be deleted, a broadcast's log opened (eOpenLive), all comments deleted and the file compacted.
    /// </summary>
    public class datamanage : Form
    {
        /// <summary>
        /// Supplies community names and each community's users, and removes users; all other data
        /// goes through clsDatabase.
        /// </summary>
        private readonly UserDAO _userDAO;
        private readonly cls.TitleBarOverrideForm _bar;
        private ListView communityList, liveList, chatList, userList, userChatList;
        private Button openButton, deleteButton, deleteAllButton, vacuumButton;
        private Label countLabel;
        /// <summary>
        /// Set by the Enter handler that NewList attaches to every list; it stays null until a list
        /// first gets focus, and until then deleting does nothing.
        /// </summary>
        private ListView _lastList;

        public event EventHandler<LogViewEventArgs2> eOpenLive;
        public AppSetting setting { get; set; }

        public datamanage(UserDAO userDAO)
        {
            _userDAO = userDAO;
            InitializeComponent();
            _bar = new cls.TitleBarOverrideForm(this);
        }

        public Color BorderColor { get => _bar.BorderColor; set => _bar.BorderColor = value; }
        public bool newStyle { get => _bar.newStyle; set => _bar.newStyle = value; }
        /// <summary>Whether compacting the file is offered.</summary>
        public bool VaccumEnable { get => vacuumButton.Enabled; set => vacuumButton.Enabled = value; }

        /// <summary>
        /// Each list gets its own sorter instance, so the sort column is kept per list; each column
        /// is 120 pixels wide.
        /// </summary>
        private ListView NewList(params string[] columns)
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            foreach (var c in columns) list.Columns.Add(c, 120);
            var sorter = new clsDatabase.ManagingDataSorter();
            list.ColumnClick += (s, e) =>
            {
                sorter.SetSortColumn(e.Column);
                // Sorting rebuilds the rows from their Tag values, so the current selection is
                // lost.
                var data = list.Items.Cast<ListViewItem>().Select(i => (ManagingData)i.Tag).ToArray();
                Array.Sort(data, sorter.Comparison);
                Fill(list, data);
            };
            list.Enter += (s, e) => _lastList = list;
            return list;
        }

        private static SplitContainer Split(Orientation o, Control a, Control b)
        {
            var sp = new SplitContainer { Dock = DockStyle.Fill, Orientation = o };
            sp.Panel1.Controls.Add(a);
            sp.Panel2.Controls.Add(b);
            return sp;
        }

        private void InitializeComponent()
        {
            communityList = NewList("コミュニティ", "名前", "番組数");
            liveList = NewList("スレッド", "放送", "コメント数");
            chatList = NewList("No", "コメント", "ユーザー");
            userList = NewList("ユーザー", "コテハン", "コメント数");
            userList.MultiSelect = false;
            userChatList = NewList("コメント", "内容", "日時");
            communityList.SelectedIndexChanged += communityList_SelectedIndexChanged;
            liveList.SelectedIndexChanged += liveList_SelectedIndexChanged;
            liveList.DoubleClick += openButton_Click;
            userList.SelectedIndexChanged += userList_SelectedIndexChanged;

            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add("放送");
            tabs.TabPages.Add("ユーザー");
            tabs.TabPages[0].Controls.Add(Split(Orientation.Horizontal, liveList, chatList));
            tabs.TabPages[1].Controls.Add(Split(Orientation.Horizontal, userList, userChatList));

            openButton = new Button { Text = "放送ログを開く", AutoSize = true };
            deleteButton = new Button { Text = "選択を削除", AutoSize = true };
            deleteAllButton = new Button { Text = "全コメント削除", AutoSize = true };
            vacuumButton = new Button { Text = "最適化", AutoSize = true };
            countLabel = new Label { AutoSize = true, Margin = new Padding(8) };
            openButton.Click += openButton_Click;
            deleteButton.Click += deleteButton_Click;
            deleteAllButton.Click += deleteAllButton_Click;
            vacuumButton.Click += vacuumButton_Click;
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            bottom.Controls.AddRange(new Control[] { openButton, deleteButton, deleteAllButton, vacuumButton, countLabel });

            Controls.Add(Split(Orientation.Vertical, communityList, tabs));
            Controls.Add(bottom);
            Text = "データ管理";
            ClientSize = new Size(800, 480);
            Load += (s, e) => LoadCommunities();
        }

        /// <summary>
        /// Rows show Id, Value1 and Value2. Attribute1 sets the row colour only when it is not
        /// Color.Empty; otherwise the default background stays.
        /// </summary>
        private static void Fill(ListView list, IEnumerable<ManagingData> data)
        {
            list.BeginUpdate();
            list.Items.Clear();
            foreach (var m in data)
            {
                var item = new ListViewItem(new[] { m.Id, m.Value1, m.Value2 }) { Tag = m };
                if (!m.Attribute1.IsEmpty) item.BackColor = m.Attribute1;
                list.Items.Add(item);
            }
            list.EndUpdate();
        }

        private static ManagingData[] Selected(ListView list)
        {
            return list.SelectedItems.Cast<ListViewItem>().Select(i => (ManagingData)i.Tag).ToArray();
        }

        /// <summary>
        /// Uses the first selected community, or null when nothing is selected.
        /// </summary>
        private string CurrentCommunity => communityList.SelectedItems.Count == 0 ? null : ((ManagingData)communityList.SelectedItems[0].Tag).Id;

        private void LoadCommunities()
        {
            var data = clsDatabase.GetCommunityManageDataForLive();
            // Replaces each community's Value1 with the name held by _userDAO.
            foreach (var m in data) m.Value1 = _userDAO.GetCommunityName(m.Id);
            Fill(communityList, data);
            // The refilled community list has no selection, so nothing in the dependent lists
            // matches it any more.
            foreach (var l in new[] { liveList, chatList, userList, userChatList }) l.Items.Clear();
            clsDatabase.CountTableRows(out long lives, out long chats);
            countLabel.Text = $"放送 {lives} / コメント {chats}";
        }

        private void communityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var coid = CurrentCommunity;
            if (coid == null) return;
            Fill(liveList, clsDatabase.GetLiveManageData(coid));
            // No broadcast is selected after the refill, so its old comments are removed.
            chatList.Items.Clear();
            // Each user becomes a ManagingData with the user id as Id and the character name, or
            // "" when there is none, as Value1.
            var users = _userDAO.GetUsers(coid).Select(u => new ManagingData { Id = u.userid, Value1 = u.CharaName ?? "" }).ToArray();
            Fill(userList, clsDatabase.GetUserManageData(coid, users));
            userChatList.Items.Clear();
        }

        private void liveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var live = Selected(liveList).FirstOrDefault();
            if (live == null) return;
            // Only the text before the first ':' of Value1 is passed; for "a:b", "a" is used.
            Fill(chatList, clsDatabase.GetChatLiveManageData(live.Value1.Split(':')[0], live.Id));
        }

        private void userList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var user = Selected(userList).FirstOrDefault();
            // A user's comments are fetched per community, so both selections are required.
            if (user == null || CurrentCommunity == null) return;
            Fill(userChatList, clsDatabase.GetChatManageData(user.Id, CurrentCommunity));
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            var live = Selected(liveList).FirstOrDefault();
            if (live == null) return;
            // When no setting is assigned, false is passed.
            eOpenLive?.Invoke(this, new LogViewEventArgs2(live.Id, live.Value1.Split(':')[0], setting != null && setting.Logview_server));
        }

        /// <summary>
        /// Deletes the entries selected in the list used last: communities and broadcasts with their
        /// comments, single comments, or users with their listed comments.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (_lastList == null || _lastList.SelectedItems.Count == 0) return;
            if (MessageBox.Show(this, _lastList.SelectedItems.Count + "件を削除します。よろしいですか？", "確認", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            var none = new ManagingData[0];
            // A comment row is addressed by the selected broadcast's Id, so deleting comments
            // needs a selected broadcast.
            var live = Selected(liveList).FirstOrDefault();
            if (_lastList == communityList)
            {
                clsDatabase.DeleteLivesData(Selected(communityList), none, none);
            }
            else if (_lastList == liveList)
            {
                clsDatabase.DeleteLivesData(none, Selected(liveList), none);
            }
            else if (_lastList == chatList && live != null)
            {
                // A comment is deleted by its thread and number.
                clsDatabase.DeleteLivesData(none, none, Selected(chatList).Where(c => c.Id != "♡").Select(c => new ManagingData { Id = live.Id, Value1 = c.Id }).ToArray());
            }
            else if (_lastList == userList || _lastList == userChatList)
            {
                // A user goes with the comments listed for them; otherwise the selected comments go.
                var users = Selected(userList);
                // When a user is deleted, every comment shown for that user is removed too;
                // otherwise only the selected comments are removed.
                var listed = _lastList == userList ? userChatList.Items.Cast<ListViewItem>().Select(i => (ManagingData)i.Tag) : Selected(userChatList);
                // Each Id must contain " : no". For "x : no12", Id becomes "x" and Value1 becomes
                // "12".
                var chats = listed.Select(c => c.Id.Split(new[] { " : no" }, StringSplitOptions.None))
                    .Select(p => new ManagingData { Id = p[0], Value1 = p[1] }).ToArray();
                clsDatabase.DeleteUsersData(Selected(communityList), users, chats);
                // Only whole users are also removed from _userDAO, within the current community.
                if (_lastList == userList) _userDAO.DeleteUsers(CurrentCommunity, users.Select(u => u.Id));
            }
            // Reloads even when no branch matched, for example when comments are chosen with no
            // broadcast selected.
            LoadCommunities();
        }

        private void deleteAllButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "すべてのコメントを削除します。よろしいですか？", "確認", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            clsDatabase.DeleteAllComment();
            LoadCommunities();
        }

        private void vacuumButton_Click(object sender, EventArgs e)
        {
            // Vacuum runs on the UI thread, so the wait cursor is the only sign of progress until
            // it returns.
            Cursor = Cursors.WaitCursor;
            clsDatabase.Vacuum();
            Cursor = Cursors.Default;
            LoadCommunities();
        }
    }
}
